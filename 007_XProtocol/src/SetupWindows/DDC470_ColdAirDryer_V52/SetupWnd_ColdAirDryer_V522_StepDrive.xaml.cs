/*
 * Shows the program values of one step of the cold air dryer controller, ten items in all, and
 * lets the user change each one. Unlike the five-entry step layout, each item here has its own
 * block of recent_data entries and the step index is added directly, so one step's values are
 * spread across blocks and consecutive steps sit next to each other within a block. The buttons
 * are filled on load, on every one-second timer tick and on a step change, all by the same reads.
 * Each click handler sends the item to XProtocolManager.ChangeControllerSetup at an address 200
 * above the entry it displays. Two sentinels are shown as unused: -20.1 for the ventilation limits
 * and 0 for the humidity deviations.
 */
using Common;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.SetupWindows.DDC470_ColdAirDryer_V52
{
    /// <summary>
    /// 冷干机版本5.22程序设定值
    /// </summary>
    public partial class SetupWnd_ColdAirDryer_V522_StepDrive : Window
    {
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
        public SetupWnd_ColdAirDryer_V522_StepDrive()
        {
            InitializeComponent();

            Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }

        /// <summary>
        /// 点击按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Only valid for a window opened with ShowDialog, where it also ends the dialog with a
            // true result.
            DialogResult = true;
            Close();
        }

        private string Res2Str(string key)
        {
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
                // The step index is added to each item's base entry: step index 3 reads high temp
                // at 64, low temp at 74, run time at 84, stop time at 94 and air blow at 104.
                int index = cmbStep.SelectedIndex;
                //高温停止点
                int status = controller.recent_data[index + 61];
                double temper = (0.1 * status);
                temper = Math.Round(temper, 2);
                // Scaled by 0.1 and rounded to two places, so a raw 255 shows as 25.5℃.
                btnHighTemper.Content = temper.ToString() + "℃";
                //低温停止点
                status = controller.recent_data[index + 71];
                temper = (0.1 * status);
                temper = Math.Round(temper, 2);
                btnLowTemper.Content = temper.ToString() + "℃";
                //运行时间
                btnRunTime.Content = controller.recent_data[index + 81] + Res2Str("minute");
                //暂停时间
                btnStopTime.Content = controller.recent_data[index + 91] + Res2Str("minute");
                //送气补偿
                btnAirBlow.Content = controller.recent_data[index + 101] + "%";
                //换气温湿度上限
                status = controller.recent_data[index + 182];
                temper = (0.1 * status);
                // The scaled value is compared with -20.1, the same lower limit the ventilation
                // handlers pass, before rounding; a match shows the unused text and anything else
                // is shown in ℃.
                if(temper == -20.1)
                    btnVentiMaxLimit.Content = Res2Str("unused");
                else
                {
                    temper = Math.Round(temper, 2);
                    btnVentiMaxLimit.Content = temper.ToString() + "℃";
                }

                // The lower ventilation limit reads its own block at index + 192, ten entries past
                // the upper limit, with the same -20.1 rule.
                status = controller.recent_data[index + 192];
                temper = (0.1 * status);
                if (temper == -20.1)
                    btnVentiMinLimit.Content = Res2Str("unused");
                else
                {
                    temper = Math.Round(temper, 2);
                    btnVentiMinLimit.Content = temper.ToString() + "℃";
                }
                //湿度
                status = controller.recent_data[index + 217];
                temper = (0.1 * status);
                temper = Math.Round(temper, 2);
                btnHumid.Content = temper.ToString() + "%";

                status = controller.recent_data[index + 227];
                temper = (0.1 * status);
                // A zero humidification deviation shows unused, matching the 0 lower limit its
                // handler passes; other values are tenths of a percent.
                if (temper == 0)
                    btnDevHumid.Content = Res2Str("unused");
                else
                {
                    temper = Math.Round(temper, 2);
                    btnDevHumid.Content = temper.ToString() + "%";
                }

                // The dehumidification deviation at index + 237 follows the same zero-means-unused
                // rule.
                status = controller.recent_data[index + 237];
                temper = (0.1 * status);
                if (temper == 0)
                    btnDevDefrost.Content = Res2Str("unused");
                else
                {
                    temper = Math.Round(temper, 2);
                    btnDevDefrost.Content = temper.ToString() + "%";
                }

            }

            // A DispatcherTimer ticks on the UI thread, so the tick handler can set button content
            // directly; it starts only after the first fill above.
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
            // The timer is created in Window_Loaded, so this relies on the window having loaded;
            // disabling it stops further refreshes after close.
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
                // Repeats the reads from Window_Loaded each second for the selected step, so the
                // buttons follow recent_data as it changes.
                int index = cmbStep.SelectedIndex;
                //高温停止点
                int status = controller.recent_data[index + 61];
                double temper = (0.1 * status);
                temper = Math.Round(temper, 2);
                btnHighTemper.Content = temper.ToString() + "℃";
                //低温停止点
                status = controller.recent_data[index + 71];
                temper = (0.1 * status);
                temper = Math.Round(temper, 2);
                btnLowTemper.Content = temper.ToString() + "℃";
                //运行时间
                btnRunTime.Content = controller.recent_data[index + 81] + Res2Str("minute");
                //暂停时间
                btnStopTime.Content = controller.recent_data[index + 91] + Res2Str("minute");
                //送气补偿
                btnAirBlow.Content = controller.recent_data[index + 101] + "%";
                //换气温湿度上限
                status = controller.recent_data[index + 182];
                temper = (0.1 * status);
                if (temper == -20.1)
                    btnVentiMaxLimit.Content = Res2Str("unused");
                else
                {
                    temper = Math.Round(temper, 2);
                    btnVentiMaxLimit.Content = temper.ToString() + "℃";
                }

                status = controller.recent_data[index + 192];
                temper = (0.1 * status);
                if (temper == -20.1)
                    btnVentiMinLimit.Content = Res2Str("unused");
                else
                {
                    temper = Math.Round(temper, 2);
                    btnVentiMinLimit.Content = temper.ToString() + "℃";
                }
                //湿度
                status = controller.recent_data[index + 217];
                temper = (0.1 * status);
                temper = Math.Round(temper, 2);
                btnHumid.Content = temper.ToString() + "%";

                status = controller.recent_data[index + 227];
                temper = (0.1 * status);
                if (temper == 0)
                    btnDevHumid.Content = Res2Str("unused");
                else
                {
                    temper = Math.Round(temper, 2);
                    btnDevHumid.Content = temper.ToString() + "%";
                }

                status = controller.recent_data[index + 237];
                temper = (0.1 * status);
                if (temper == 0)
                    btnDevDefrost.Content = Res2Str("unused");
                else
                {
                    temper = Math.Round(temper, 2);
                    btnDevDefrost.Content = temper.ToString() + "%";
                }

            }

        }

        /// <summary>
        /// 更改index
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbStep_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (controller != null)
            {
                // Refills every button for the newly selected step at once instead of waiting for
                // the next tick.
                int index = cmbStep.SelectedIndex;
                //高温停止点
                int status = controller.recent_data[index + 61];
                double temper = (0.1 * status);
                temper = Math.Round(temper, 2);
                btnHighTemper.Content = temper.ToString() + "℃";
                //低温停止点
                status = controller.recent_data[index + 71];
                temper = (0.1 * status);
                temper = Math.Round(temper, 2);
                btnLowTemper.Content = temper.ToString() + "℃";
                //运行时间
                btnRunTime.Content = controller.recent_data[index + 81] + Res2Str("minute");
                //暂停时间
                btnStopTime.Content = controller.recent_data[index + 91] + Res2Str("minute");
                //送气补偿
                btnAirBlow.Content = controller.recent_data[index + 101] + "%";
                //换气温湿度上限
                status = controller.recent_data[index + 182];
                temper = (0.1 * status);
                if (temper == -20.1)
                    btnVentiMaxLimit.Content = Res2Str("unused");
                else
                {
                    temper = Math.Round(temper, 2);
                    btnVentiMaxLimit.Content = temper.ToString() + "℃";
                }

                status = controller.recent_data[index + 192];
                temper = (0.1 * status);
                if (temper == -20.1)
                    btnVentiMinLimit.Content = Res2Str("unused");
                else
                {
                    temper = Math.Round(temper, 2);
                    btnVentiMinLimit.Content = temper.ToString() + "℃";
                }
                //湿度
                status = controller.recent_data[index + 217];
                temper = (0.1 * status);
                temper = Math.Round(temper, 2);
                btnHumid.Content = temper.ToString() + "%";

                status = controller.recent_data[index + 227];
                temper = (0.1 * status);
                if (temper == 0)
                    btnDevHumid.Content = Res2Str("unused");
                else
                {
                    temper = Math.Round(temper, 2);
                    btnDevHumid.Content = temper.ToString() + "%";
                }

                status = controller.recent_data[index + 237];
                temper = (0.1 * status);
                if (temper == 0)
                    btnDevDefrost.Content = Res2Str("unused");
                else
                {
                    temper = Math.Round(temper, 2);
                    btnDevDefrost.Content = temper.ToString() + "%";
                }

            }

        }

        private void btnHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // Each write address is the item's display entry plus 200: step index 3 gives 3 + 261
            // = 264 for the high temp whose displayed value came from entry 64.
            ushort index = (ushort)(cmbStep.SelectedIndex + 261);
            string value = btnHighTemper.Content.ToString();
            string dataItemName = $"{Res2Str("high_temp")}[{cmbStep.SelectedIndex + 1}{Res2Str("step_2")}]";
            string tip = $"{Res2Str("range")}:-20.0~80.0℃";

            // Scale 10 and the limits -20 to 80 match the tenths shown on the button; the hint
            // text repeats the same range.
            XProtocolManager.Instance().ChangeControllerSetup(controller, dataItemName, value, "℃", index, 10, tip, -20, 80);
        }

        private void btnLowTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort index = (ushort)(cmbStep.SelectedIndex + 271);
            string value = btnLowTemper.Content.ToString();
            string dataItemName = $"{Res2Str("low_temp")}[{cmbStep.SelectedIndex + 1}{Res2Str("step_2")}]";
            string tip = $"{Res2Str("range")}:-20.0~80.0℃";

            XProtocolManager.Instance().ChangeControllerSetup(controller, dataItemName, value, "℃", index, 10, tip, -20, 80);
        }

        private void btnRunTime_Click(object sender, RoutedEventArgs e)
        {
            ushort index = (ushort)(cmbStep.SelectedIndex + 281);
            string value = btnRunTime.Content.ToString();
            string dataItemName = $"{Res2Str("operation_time")}[{cmbStep.SelectedIndex + 1}{Res2Str("step_2")}]";
            // Zero is offered as unused in the hint even though the display shows run time as a
            // plain number; 5940 minutes equals 99 hours.
            string tip = $"{Res2Str("range")}:0({Res2Str("unused")})~5940{Res2Str("minute")}";

            // Times are whole minutes, so the scale is 1.
            XProtocolManager.Instance().ChangeControllerSetup(controller, dataItemName, value, Res2Str("minute"), index, 1, tip, 0, 5940);
        }

        private void btnStopTime_Click(object sender, RoutedEventArgs e)
        {
            ushort index = (ushort)(cmbStep.SelectedIndex + 291);
            string value = btnStopTime.Content.ToString();
            string dataItemName = $"{Res2Str("suspend_time")}[{cmbStep.SelectedIndex + 1}{Res2Str("step_2")}]";
            string tip = $"{Res2Str("range")}:0({Res2Str("unused")})~5940{Res2Str("minute")}";

            XProtocolManager.Instance().ChangeControllerSetup(controller, dataItemName, value, Res2Str("minute"), index, 1, tip, 0, 5940);
        }

        private void btnFanControl_Click(object sender, RoutedEventArgs e)
        {
            // Writes the air blow item: address index + 301 is 200 above the air blow entry index
            // + 101 read for display.
            ushort index = (ushort)(cmbStep.SelectedIndex + 301);
            // The value comes from btnAirBlow's text, the button this handler edits despite its
            // name.
            string value = btnAirBlow.Content.ToString();
            string dataItemName = $"{Res2Str("air_blow_prop")}[{cmbStep.SelectedIndex + 1}{Res2Str("step_2")}]";
            // Air blow has no unused text on the display, and the hint lists only the plain 0 to
            // 60 percent range.
            string tip = $"{Res2Str("range")}:0~60%";

            XProtocolManager.Instance().ChangeControllerSetup(controller, dataItemName, value, "%", index, 1, tip, 0, 60);
        }

        private void btnVentiMaxLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort index = (ushort)(cmbStep.SelectedIndex + 382);
            string value = btnVentiMaxLimit.Content.ToString();
            string dataItemName = $"{Res2Str("ventilating_max")}[{cmbStep.SelectedIndex + 1}{Res2Str("step_2")}]";
            string tip = $"{Res2Str("range")}:-20.1({Res2Str("unused")})~80.0℃";

            // -20.1 is passed as the lower limit so the value the display treats as unused can be
            // entered; the hint labels it unused.
            XProtocolManager.Instance().ChangeControllerSetup(controller, dataItemName, value, "℃", index, 10, tip, -20.1, 80);
        }

        private void btnVentiMinLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort index = (ushort)(cmbStep.SelectedIndex + 392);
            string value = btnVentiMinLimit.Content.ToString();
            string dataItemName = $"{Res2Str("ventilating_min")}[{cmbStep.SelectedIndex + 1}{Res2Str("step_2")}]";
            string tip = $"{Res2Str("range")}:-20.1({Res2Str("unused")})~80.0℃";

            XProtocolManager.Instance().ChangeControllerSetup(controller, dataItemName, value, "℃", index, 10, tip, -20.1, 80);
        }

        private void btnHumid_Click(object sender, RoutedEventArgs e)
        {
            ushort index = (ushort)(cmbStep.SelectedIndex + 417);
            string value = btnHumid.Content.ToString();
            string dataItemName = $"{Res2Str("set_humi")}[{cmbStep.SelectedIndex + 1}{Res2Str("step_2")}]";
            string tip = $"{Res2Str("range")}:0~99.9%";

            // Humidity is entered in tenths up to 99.9 percent, with no unused value.
            XProtocolManager.Instance().ChangeControllerSetup(controller, dataItemName, value, "%", index, 10, tip, 0, 99.9);
        }

        private void btnDevHumid_Click(object sender, RoutedEventArgs e)
        {
            ushort index = (ushort)(cmbStep.SelectedIndex + 427);
            string value = btnDevHumid.Content.ToString();
            string dataItemName = $"{Res2Str("humidifi_dev")}[{cmbStep.SelectedIndex + 1}{Res2Str("step_2")}]";
            string tip = $"{Res2Str("range")}:0({Res2Str("unused")})~20.0%";

            // Entering 0 selects the state the display shows as unused; nonzero deviations go up
            // to 20.0 percent in tenths.
            XProtocolManager.Instance().ChangeControllerSetup(controller, dataItemName, value, "%", index, 10, tip, 0, 20);
        }

        private void btnDevDefrost_Click(object sender, RoutedEventArgs e)
        {
            ushort index = (ushort)(cmbStep.SelectedIndex + 437);
            string value = btnDevDefrost.Content.ToString();
            string dataItemName = $"{Res2Str("dehumidifi_dev")}[{cmbStep.SelectedIndex + 1}{Res2Str("step_2")}]";
            string tip = $"{Res2Str("range")}:0({Res2Str("unused")})~20.0%";

            // Same rule at address index + 437, 200 above the display entry index + 237.
            XProtocolManager.Instance().ChangeControllerSetup(controller, dataItemName, value, "%", index, 10, tip, 0, 20);
        }
    }
}
