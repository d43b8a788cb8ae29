/*
 * Shows the program values of one step of the cold air dryer controller and lets the user change
 * them. Values come from controller.recent_data, five entries per step chosen with cmbStep, and go
 * onto five buttons when the window loads, every second by a timer, and when the step selection
 * changes. Clicking a button passes that item's address, current text, unit, scale, range hint and
 * limits to XProtocolManager.ChangeControllerSetup. The controller property has to be set before
 * the window loads, otherwise nothing is shown; the timer started in Window_Loaded is stopped in
 * Window_Closing.
 */
using Common;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.SetupWindows.DDC450_ColdAirDryer_V290
{
    /// <summary>
    /// 冷干机版本2.90程序设定值
    /// </summary>
    public partial class SetupWnd_ColdAirDryer_V290_StepDrive : Window
    {
        /// <summary>
        /// 数据界面地址
        /// </summary>
        private const ushort BaseAddress = 212;

        /// <summary>
        /// 数据条目数
        /// </summary>
        private const ushort ItemCount = 5;

        /// <summary>
        /// 刷新数据定时器
        /// </summary>
        private System.Windows.Threading.DispatcherTimer UpdateDataTimer;

        /// <summary>
        /// 控制器对象
        /// </summary>
        public Controller controller { get; set; }

        /// <summary>
        /// 设定对话框
        /// </summary>
        public SetupWnd_ColdAirDryer_V290_StepDrive()
        {
            InitializeComponent();

            // The language dictionary is merged after InitializeComponent, so the keys looked up
            // by Res2Str (unused, minute, range and the item names) sit alongside the resources
            // defined in XAML.
            Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }

        /// <summary>
        /// 点击按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult can only be set on a window opened with ShowDialog; WPF throws
            // otherwise, and on a modal window setting it ends the dialog with a true result.
            DialogResult = true;
            Close();
        }

        private string Res2Str(string key)
        {
            // Looks the key up in the window's resources, which include the merged language
            // dictionary; the cast requires the entry to be a string.
            return (string)Resources[key];
        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (controller != null)
            {
                // Load reads entries 12 to 16, the same entries the timer reads for step index 0.
                int status = controller.recent_data[12];
                double temper = (0.1 * status);
                // Raw values are tenths of a degree, and 0.1 * status can carry binary error (3
                // gives 0.30000000000000004), so rounding to two places keeps the text short; a
                // raw 253 shows as 25.3℃.
                temper = Math.Round(temper, 2);
                btnHighTemper.Content = temper.ToString() + "℃";

                status = controller.recent_data[13];
                temper = (0.1 * status);
                temper = Math.Round(temper, 2);
                btnLowTemper.Content = temper.ToString() + "℃";

                // A zero time or fan value shows the localized unused text instead of a number;
                // otherwise the number is joined to the unit, such as 30 followed by the minute
                // text.
                btnRunTime.Content = controller.recent_data[14] == 0 ? Res2Str("unused") : controller.recent_data[14] + Res2Str("minute");
                btnStopTime.Content = controller.recent_data[15] == 0 ? Res2Str("unused") : controller.recent_data[15] + Res2Str("minute");
                btnFanControl.Content = controller.recent_data[16] == 0 ? Res2Str("unused") : controller.recent_data[16] + "%";

            }

            // A DispatcherTimer raises Tick on the UI thread, so the handler can set button
            // content directly; the one-second interval keeps the buttons following changes in
            // recent_data.
            UpdateDataTimer = new System.Windows.Threading.DispatcherTimer();
            UpdateDataTimer.Interval = new TimeSpan(0, 0, 1);
            UpdateDataTimer.Tick += UpdateDataTimer_Tick;
            UpdateDataTimer.IsEnabled = true;
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // UpdateDataTimer is created in Window_Loaded, so this relies on the window having
            // loaded; disabling it ends the refresh once the window closes.
            UpdateDataTimer.IsEnabled = false;
        }

        /// <summary>
        /// 刷新Combobox及界面显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateDataTimer_Tick(object sender, EventArgs e)
        {
            if (controller != null)
            {
                int index = cmbStep.SelectedIndex;
                // Each step owns five consecutive entries starting at 12: step index 2 gives 2 * 5
                // + 12 = 22, so high temp, low temp, run time, stop time and fan are entries 22 to
                // 26.
                index = index * ItemCount + 12;
                int status = controller.recent_data[index + 0];
                double temper = (0.1 * status);
                temper = Math.Round(temper, 2);
                btnHighTemper.Content = temper.ToString() + "℃";

                status = controller.recent_data[index + 1];
                temper = (0.1 * status);
                temper = Math.Round(temper, 2);
                btnLowTemper.Content = temper.ToString() + "℃";

                btnRunTime.Content = controller.recent_data[index + 2] == 0 ? Res2Str("unused") : controller.recent_data[index + 2] + Res2Str("minute");
                btnStopTime.Content = controller.recent_data[index + 3] == 0 ? Res2Str("unused") : controller.recent_data[index + 3] + Res2Str("minute");
                btnFanControl.Content = controller.recent_data[index + 4] == 0 ? Res2Str("unused") : controller.recent_data[index + 4] + "%";


            }

        }

        /// <summary>
        /// 更改index
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbStep_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Repeats the tick's reads so the buttons switch to the newly chosen step at once
            // instead of on the next tick.
            if (controller != null)
            {
                int index = cmbStep.SelectedIndex;
                index = index * ItemCount + 12;
                int status = controller.recent_data[index + 0];
                double temper = (0.1 * status);
                temper = Math.Round(temper, 2);
                btnHighTemper.Content = temper.ToString() + "℃";

                status = controller.recent_data[index + 1];
                temper = (0.1 * status);
                temper = Math.Round(temper, 2);
                btnLowTemper.Content = temper.ToString() + "℃";

                btnRunTime.Content = controller.recent_data[index + 2] == 0 ? Res2Str("unused") : controller.recent_data[index + 2] + Res2Str("minute");
                btnStopTime.Content = controller.recent_data[index + 3] == 0 ? Res2Str("unused") : controller.recent_data[index + 3] + Res2Str("minute");
                btnFanControl.Content = controller.recent_data[index + 4] == 0 ? Res2Str("unused") : controller.recent_data[index + 4] + "%";


            }
        }

        private void btnHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // Write addresses use the same five-entry stride from BaseAddress 212: step index 2
            // gives 2 * 5 + 212 = 222 for high temp, 200 above the entry 22 read for display. The
            // other handlers add 1 to 4 for their items.
            ushort index = (ushort)(cmbStep.SelectedIndex * ItemCount + BaseAddress);
            // The current button text, unit suffix included, is passed along as the value shown
            // for editing.
            string value = btnHighTemper.Content.ToString();
            // The item name joins the localized label with the one-based step number, so step
            // index 0 appears as 1.
            string dataItemName = $"{Res2Str("high_temp")}[{cmbStep.SelectedIndex + 1}{Res2Str("step_2")}]";
            string tip = $"{Res2Str("range")}:-10.0~90.0℃";

            // The scale 10 and the limits -10 to 90 match the 0.1 scaling used when the value is
            // displayed; the hint text states the same limits.
            XProtocolManager.Instance().ChangeControllerSetup(controller, dataItemName, value, "℃", index, 10, tip, -10, 90);
        }

        private void btnLowTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort index = (ushort)(cmbStep.SelectedIndex * ItemCount + BaseAddress + 1);
            string value = btnLowTemper.Content.ToString();
            string dataItemName = $"{Res2Str("low_temp")}[{cmbStep.SelectedIndex + 1}{Res2Str("step_2")}]";
            string tip = $"{Res2Str("range")}:-10.0~90.0℃";

            XProtocolManager.Instance().ChangeControllerSetup(controller, dataItemName, value, "℃", index, 10, tip, -10, 90);
        }

        private void btnRunTime_Click(object sender, RoutedEventArgs e)
        {
            ushort index = (ushort)(cmbStep.SelectedIndex * ItemCount + BaseAddress + 2);
            string value = btnRunTime.Content.ToString();
            string dataItemName = $"{Res2Str("operation_time")}[{cmbStep.SelectedIndex + 1}{Res2Str("step_2")}]";
            // Zero is allowed and is the value the display shows as unused; the upper limit of
            // 5940 minutes equals 99 hours.
            string tip = $"{Res2Str("range")}:0({Res2Str("unused")})~5940{Res2Str("minute")}";

            // Times are whole minutes, so the scale is 1, matching the unscaled display.
            XProtocolManager.Instance().ChangeControllerSetup(controller, dataItemName, value, Res2Str("minute"), index, 1, tip, 0, 5940);
        }

        private void btnStopTime_Click(object sender, RoutedEventArgs e)
        {
            ushort index = (ushort)(cmbStep.SelectedIndex * ItemCount + BaseAddress + 3);
            string value = btnStopTime.Content.ToString();
            string dataItemName = $"{Res2Str("suspend_time")}[{cmbStep.SelectedIndex + 1}{Res2Str("step_2")}]";
            string tip = $"{Res2Str("range")}:0({Res2Str("unused")})~5940{Res2Str("minute")}";

            XProtocolManager.Instance().ChangeControllerSetup(controller, dataItemName, value, Res2Str("minute"), index, 1, tip, 0, 5940);

        }

        private void btnFanControl_Click(object sender, RoutedEventArgs e)
        {
            ushort index = (ushort)(cmbStep.SelectedIndex * ItemCount + BaseAddress + 4);
            string value = btnFanControl.Content.ToString();
            string dataItemName = $"{Res2Str("fan_control")}[{cmbStep.SelectedIndex + 1}{Res2Str("step_2")}]";
            // Fan control takes 0 to 60 percent in whole units, with 0 shown as unused just as on
            // the display.
            string tip = $"{Res2Str("range")}:0({Res2Str("unused")})~60%";

            XProtocolManager.Instance().ChangeControllerSetup(controller, dataItemName, value, "%", index, 1, tip, 0, 60);

        }
    }
}
