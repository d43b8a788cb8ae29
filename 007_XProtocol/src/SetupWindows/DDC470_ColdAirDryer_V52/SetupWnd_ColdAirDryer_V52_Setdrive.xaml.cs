/*
 * Shows one step's settings for a stepped dryer program and lets the user change them. Three
 * handlers run the same refresh: on window load, once per second from a timer, and when a
 * different step is picked in cmbStep. Each refresh reads raw integers from controller.recent_data
 * at a fixed base index plus the step index, scales some by 0.1, and writes the text into the
 * buttons. Clicking a value button passes that item's write address, current text, unit, scale
 * factor and allowed range to XProtocolManager.ChangeControllerSetup. The controller property must
 * be set before the window loads, or nothing is shown and edits are sent with a null controller.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.IO.Ports;
using System.Windows.Threading;

using Common;
using XLanguage;
namespace XProtocol.SetupWindows.DDC470_ColdAirDryer_V52
{
    /// <summary>
    /// Interaction logic for SetupWnd_ColdAirDryer_V52_Setdrive.xaml
    /// </summary>
    public partial class SetupWnd_ColdAirDryer_V52_StepDrive : Window
    {
        /// <summary>
        /// Created and started in Window_Loaded and stopped in Window_Closing; it drives the
        /// one-second refresh of the displayed values.
        /// </summary>
        DispatcherTimer UpdateDataTimer;
        /// <summary>
        /// Source of the values shown (recent_data) and the target passed to every
        /// ChangeControllerSetup call; each refresh is skipped while it is null.
        /// </summary>
        public Controller controller { get; set; }
        public SetupWnd_ColdAirDryer_V52_StepDrive()
        {
            this.InitializeComponent();
            // Merges the language dictionary into this window's resources so that the Res2Str
            // lookups below resolve the translated labels and units.
            this.Resources.MergedDictionaries.Add(XLang.Instance.GetLanguageDictionary());
        }

        /// <summary>
        /// Closes the window with DialogResult true; setting DialogResult only works when the
        /// window was opened with ShowDialog.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Looks up a localized string by key; the "as" cast returns null for a missing or
        /// non-string resource, and null concatenates as an empty string in the labels built here.
        /// </summary>
        string Res2Str(string key)
        {
            return (Resources[key] as string);
        }
        /// <summary>
        /// Fills the buttons for the current step right away, then starts the timer that repeats
        /// the same refresh every second.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (controller != null)
            {
                // The step index is the offset into every block of recent_data, so step 0 reads
                // index 61 for high temperature, step 1 reads 62, and so on.
                int step = cmbStep.SelectedIndex;

                int iHighTemper = controller.recent_data[61 + step];
                // Raw values are tenths of a degree: a stored 235 becomes 23.5 and shows as
                // "23.5℃"; rounding to two places trims floating-point noise left by the
                // multiplication.
                double dHighTemper = (double)iHighTemper * 0.1;
                dHighTemper = Math.Round(dHighTemper, 2);
                btnHighTemper.Content = dHighTemper.ToString() + "℃";

                int iLowTemper = controller.recent_data[81 + step];
                double dLowTemper = (double)iLowTemper * 0.1;
                dLowTemper = Math.Round(dLowTemper, 2);
                btnLowTemper.Content = dLowTemper.ToString() + "℃";

                // Run time, stop time and air-blow proportion are shown as raw integers with no
                // scaling.
                btnRunTime.Content = controller.recent_data[101 + step].ToString() + Res2Str("minute");

                btnStopTime.Content = controller.recent_data[121 + step].ToString() + Res2Str("minute");

                btnAirBlow.Content = controller.recent_data[141 + step].ToString() + "%";

                int iVentiMax = controller.recent_data[232 + step];
                double dVentiMax = (double)iVentiMax * 0.1;
                // A stored -201 (-20.1 after scaling) is shown as the localized "unused" text
                // instead of a temperature; this matches the -20.1 lower bound offered when
                // editing this limit.
                if (dVentiMax == -20.1)
                    btnVentiMaxLimit.Content = Res2Str("unused");
                else
                {
                    dVentiMax = Math.Round(dVentiMax, 2);
                    btnVentiMaxLimit.Content = dVentiMax.ToString() + "℃";
                }


                int iVentiMin = controller.recent_data[252 + step];
                double dVentiMin = (double)iVentiMin * 0.1;
                if (dVentiMin == -20.1)
                    btnVentiMinLimit.Content = Res2Str("unused");
                else
                {
                    dVentiMin = Math.Round(dVentiMin, 2);
                    btnVentiMinLimit.Content = dVentiMin.ToString() + "℃";
                }
                int iHumid = controller.recent_data[287 + step];
                double dHumid = (double)iHumid * 0.1;
                dHumid = Math.Round(dHumid, 2);
                btnHumid.Content = dHumid.ToString() + "%";

                int iDevHumid = controller.recent_data[307 + step];
                double dDevHumid = (double)iDevHumid * 0.1;
                // For both deviation settings a stored 0 is shown as "unused"; any other value is
                // shown in tenths, so 15 shows as "1.5%".
                if (dDevHumid == 0.0)
                    btnDevHumid.Content = Res2Str("unused");
                else
                {
                    dDevHumid = Math.Round(dDevHumid, 2);
                    btnDevHumid.Content = dDevHumid.ToString() + "%";
                }

                int iDevDefrost = controller.recent_data[327 + step];
                double dDevDefrost = (double)iDevDefrost * 0.1;
                if (dDevDefrost == 0.0)
                    btnDevDefrost.Content = Res2Str("unused");
                else
                {
                    dDevDefrost = Math.Round(dDevDefrost, 2);
                    btnDevDefrost.Content = dDevDefrost.ToString() + "%";
                }
            }
            
            // The timer is created here rather than in the constructor, so it exists only after
            // the window has loaded.
            UpdateDataTimer = new DispatcherTimer();
            UpdateDataTimer.Interval = new TimeSpan(0, 0, 1);
            UpdateDataTimer.Tick += UpdateDataTimer_Tick;
            UpdateDataTimer.IsEnabled = true;
        }

        /// <summary>
        /// Stops the timer so ticks no longer refresh the buttons once the window is closing.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UpdateDataTimer.IsEnabled = false;
        }

        /// <summary>
        /// Repeats the load-time refresh for the currently selected step, so the buttons follow
        /// changes in recent_data, including values changed through the buttons below.
        /// </summary>
        private void UpdateDataTimer_Tick(object sender, EventArgs e)
        {
            if (controller != null)
            {
                int step = cmbStep.SelectedIndex;

                int iHighTemper = controller.recent_data[61 + step];
                double dHighTemper = (double)iHighTemper * 0.1;
                dHighTemper = Math.Round(dHighTemper, 2);
                btnHighTemper.Content = dHighTemper.ToString() + "℃";

                int iLowTemper = controller.recent_data[81 + step];
                double dLowTemper = (double)iLowTemper * 0.1;
                dLowTemper = Math.Round(dLowTemper, 2);
                btnLowTemper.Content = dLowTemper.ToString() + "℃";

                btnRunTime.Content = controller.recent_data[101 + step].ToString() + Res2Str("minute");

                btnStopTime.Content = controller.recent_data[121 + step].ToString() + Res2Str("minute");

                btnAirBlow.Content = controller.recent_data[141 + step].ToString() + "%";

                int iVentiMax = controller.recent_data[232 + step];
                double dVentiMax = (double)iVentiMax * 0.1;
                if (dVentiMax == -20.1)
                    btnVentiMaxLimit.Content = Res2Str("unused");
                else
                {
                    dVentiMax = Math.Round(dVentiMax, 2);
                    btnVentiMaxLimit.Content = dVentiMax.ToString() + "℃";
                }


                int iVentiMin = controller.recent_data[252 + step];
                double dVentiMin = (double)iVentiMin * 0.1;
                if (dVentiMin == -20.1)
                    btnVentiMinLimit.Content = Res2Str("unused");
                else
                {
                    dVentiMin = Math.Round(dVentiMin, 2);
                    btnVentiMinLimit.Content = dVentiMin.ToString() + "℃";
                }
                int iHumid = controller.recent_data[287 + step];
                double dHumid = (double)iHumid * 0.1;
                dHumid = Math.Round(dHumid, 2);
                btnHumid.Content = dHumid.ToString() + "%";

                int iDevHumid = controller.recent_data[307 + step];
                double dDevHumid = (double)iDevHumid * 0.1;
                if (dDevHumid == 0.0)
                    btnDevHumid.Content = Res2Str("unused");
                else
                {
                    dDevHumid = Math.Round(dDevHumid, 2);
                    btnDevHumid.Content = dDevHumid.ToString() + "%";
                }

                int iDevDefrost = controller.recent_data[327 + step];
                double dDevDefrost = (double)iDevDefrost * 0.1;
                if (dDevDefrost == 0.0)
                    btnDevDefrost.Content = Res2Str("unused");
                else
                {
                    dDevDefrost = Math.Round(dDevDefrost, 2);
                    btnDevDefrost.Content = dDevDefrost.ToString() + "%";
                }
            }
        }

        /// <summary>
        /// Refreshes at once when the user picks another step, instead of waiting up to a second
        /// for the next tick; the null check lets it run safely before controller is assigned.
        /// </summary>
        private void cmbStep_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (controller != null)
            {
                int step = cmbStep.SelectedIndex;

                int iHighTemper = controller.recent_data[61 + step];
                double dHighTemper = (double)iHighTemper * 0.1;
                dHighTemper = Math.Round(dHighTemper, 2);
                btnHighTemper.Content = dHighTemper.ToString() + "℃";

                int iLowTemper = controller.recent_data[81 + step];
                double dLowTemper = (double)iLowTemper * 0.1;
                dLowTemper = Math.Round(dLowTemper, 2);
                btnLowTemper.Content = dLowTemper.ToString() + "℃";

                btnRunTime.Content = controller.recent_data[101 + step].ToString() + Res2Str("minute");

                btnStopTime.Content = controller.recent_data[121 + step].ToString() + Res2Str("minute");

                btnAirBlow.Content = controller.recent_data[141 + step].ToString() + "%";

                int iVentiMax = controller.recent_data[232 + step];
                double dVentiMax = (double)iVentiMax * 0.1;
                if (dVentiMax == -20.1)
                    btnVentiMaxLimit.Content = Res2Str("unused");
                else
                {
                    dVentiMax = Math.Round(dVentiMax, 2);
                    btnVentiMaxLimit.Content = dVentiMax.ToString() + "℃";
                }


                int iVentiMin = controller.recent_data[252 + step];
                double dVentiMin = (double)iVentiMin * 0.1;
                if (dVentiMin == -20.1)
                    btnVentiMinLimit.Content = Res2Str("unused");
                else
                {
                    dVentiMin = Math.Round(dVentiMin, 2);
                    btnVentiMinLimit.Content = dVentiMin.ToString() + "℃";
                }
                int iHumid = controller.recent_data[287 + step];
                double dHumid = (double)iHumid * 0.1;
                dHumid = Math.Round(dHumid, 2);
                btnHumid.Content = dHumid.ToString() + "%";

                int iDevHumid = controller.recent_data[307 + step];
                double dDevHumid = (double)iDevHumid * 0.1;
                if (dDevHumid == 0.0)
                    btnDevHumid.Content = Res2Str("unused");
                else
                {
                    dDevHumid = Math.Round(dDevHumid, 2);
                    btnDevHumid.Content = dDevHumid.ToString() + "%";
                }

                int iDevDefrost = controller.recent_data[327 + step];
                double dDevDefrost = (double)iDevDefrost * 0.1;
                if (dDevDefrost == 0.0)
                    btnDevDefrost.Content = Res2Str("unused");
                else
                {
                    dDevDefrost = Math.Round(dDevDefrost, 2);
                    btnDevDefrost.Content = dDevDefrost.ToString() + "%";
                }
            }
        }

        /// <summary>
        /// Each click handler writes to its own base address plus the step index; every write base
        /// is its read index plus 200 (61 to 261, 81 to 281, and so on up to 327 to 527).
        /// </summary>
        private void btnHighTemper_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = (UInt16)(261 + cmbStep.SelectedIndex);
            string strOldVal = btnHighTemper.Content.ToString();
            // Builds an item label such as "high temp[1 step]" by adding 1 to the step index, so
            // the first step is shown as 1.
            string strItem = Res2Str("high_temp") + "[" + (cmbStep.SelectedIndex + 1) + Res2Str("step_2") + "]";
            string strDescription = Res2Str("range") + ":-20.0~80.0" + "℃";
            // The factor 1/0.1 evaluates to 10, the reverse of the 0.1 used when reading; the
            // numeric bounds -20 and 80 repeat the range shown in the description text.
            XProtocolManager.Instance().ChangeControllerSetup(controller, strItem, strOldVal, "℃", addr, (double)(1/0.1), strDescription, -20, 80);
        }

        private void btnLowTemper_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = (UInt16)(281 + cmbStep.SelectedIndex);
            string strOldVal = btnLowTemper.Content.ToString();
            string strItem = Res2Str("low_temp") + "[" + (cmbStep.SelectedIndex + 1) + Res2Str("step_2") + "]";
            string strDescription = Res2Str("range") + ":-20.0~80.0" + "℃";
            XProtocolManager.Instance().ChangeControllerSetup(controller, strItem, strOldVal, "℃", addr, (double)(1 / 0.1), strDescription, -20, 80);
        }

        private void btnRunTime_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = (UInt16)(301 + cmbStep.SelectedIndex);
            string strOldVal = btnRunTime.Content.ToString();
            string strItem = Res2Str("operation_time") + "[" + (cmbStep.SelectedIndex + 1) + Res2Str("step_2") + "]";
            // The description tells the user that 0 means unused; the accepted range is 0 to 5940
            // minutes.
            string strDescription = Res2Str("range") + ":0(" + Res2Str("unused") + ")~5940" + Res2Str("minute");
            XProtocolManager.Instance().ChangeControllerSetup(controller, strItem, strOldVal, Res2Str("minute"), addr, (double)(1 / 1), strDescription, 0, 5940);
        }

        private void btnStopTime_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = (UInt16)(321 + cmbStep.SelectedIndex);
            string strOldVal = btnStopTime.Content.ToString();
            string strItem = Res2Str("suspend_time") + "[" + (cmbStep.SelectedIndex + 1) + Res2Str("step_2") + "]";
            string strDescription = Res2Str("range") + ":0(" + Res2Str("unused") + ")~5940" + Res2Str("minute");
            XProtocolManager.Instance().ChangeControllerSetup(controller, strItem, strOldVal, Res2Str("minute"), addr, (double)(1), strDescription, 0, 5940);
        }

        /// <summary>
        /// Edits the value shown on btnAirBlow; the handler name differs from the button name, so
        /// the XAML wiring has to match this name.
        /// </summary>
        private void btnFanControl_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = (UInt16)(341 + cmbStep.SelectedIndex);
            string strOldVal = btnAirBlow.Content.ToString();
            string strItem = Res2Str("air_blow_prop") + "[" + (cmbStep.SelectedIndex + 1) + Res2Str("step_2") + "]";
            string strDescription = Res2Str("range") + ":0~60%";
            XProtocolManager.Instance().ChangeControllerSetup(controller, strItem, strOldVal, "%", addr, (double)(1 / 1), strDescription, 0, 60);
        }

        private void btnVentiMaxLimit_Click(object sender, RoutedEventArgs e)
        {

            UInt16 addr = (UInt16)(432 + cmbStep.SelectedIndex);
            string strOldVal = btnVentiMaxLimit.Content.ToString();
            string strItem = Res2Str("ventilating_max") + "[" + (cmbStep.SelectedIndex + 1) + Res2Str("step_2") + "]";
            string strDescription = Res2Str("range") + ":-20.1(" + Res2Str("unused") + ")~80.0" + "℃";
            // The lower bound is -20.1 rather than -20 so that the user can enter the value the
            // refresh displays as "unused".
            XProtocolManager.Instance().ChangeControllerSetup(controller, strItem, strOldVal, "℃", addr, (double)(1 / 0.1), strDescription, -20.1, 80);
        }

        private void btnVentiMinLimit_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = (UInt16)(452 + cmbStep.SelectedIndex);
            string strOldVal = btnVentiMinLimit.Content.ToString();
            string strItem = Res2Str("ventilating_min") + "[" + (cmbStep.SelectedIndex + 1) + Res2Str("step_2") + "]";
            string strDescription = Res2Str("range") + ":-20.1(" + Res2Str("unused") + ")~80.0" + "℃";
            XProtocolManager.Instance().ChangeControllerSetup(controller, strItem, strOldVal, "℃", addr, (double)(1 / 0.1), strDescription, -20.1, 80);
        }

        /// <summary>
        /// Humidity is kept in tenths with factor 10 and bounds 0 to 99.9.
        /// </summary>
        private void btnHumid_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = (UInt16)(487 + cmbStep.SelectedIndex);
            string strOldVal = btnHumid.Content.ToString();
            string strItem = Res2Str("set_humi") + "[" + (cmbStep.SelectedIndex + 1) + Res2Str("step_2") + "]";
            string strDescription = Res2Str("range") + ":0~99.9%";
            XProtocolManager.Instance().ChangeControllerSetup(controller, strItem, strOldVal, "%", addr, (double)(1 / 0.1), strDescription, 0, 99.9);
        }

        /// <summary>
        /// Both deviation settings are in tenths with bounds 0 to 20, where 0 is the value the
        /// refresh displays as "unused".
        /// </summary>
        private void btnDevHumid_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = (UInt16)(507 + cmbStep.SelectedIndex);
            string strOldVal = btnDevHumid.Content.ToString();
            string strItem = Res2Str("humidifi_dev") + "[" + (cmbStep.SelectedIndex + 1) + Res2Str("step_2") + "]";
            string strDescription = Res2Str("range") + ":0(" + Res2Str("unused") + ")~20.0%";
            XProtocolManager.Instance().ChangeControllerSetup(controller, strItem, strOldVal, "%", addr, (double)(1 / 0.1), strDescription, 0, 20);

        }

        private void btnDevDefrost_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = (UInt16)(527 + cmbStep.SelectedIndex);
            string strOldVal = btnDevDefrost.Content.ToString();
            string strItem = Res2Str("dehumidifi_dev") + "[" + (cmbStep.SelectedIndex + 1) + Res2Str("step_2") + "]";
            string strDescription = Res2Str("range") + ":0(" + Res2Str("unused") + ")~20.0%";
            XProtocolManager.Instance().ChangeControllerSetup(controller, strItem, strOldVal, "%", addr, (double)(1 / 0.1), strDescription, 0, 20);
        }
    }
}
