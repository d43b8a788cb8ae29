/*
 * Displays and edits schedule steps for selected indices 0–19. Each step is a block of five
 * registers starting at address 339 + 5 × index: temperature, humidity, CO2, days and hours. Use
 * flags are split across two registers: indices 0–15 use bits 0–15 of address 337, and indices
 * 16–19 use bits 0–3 of address 338. Values are read from controller.recent_data at address minus
 * 200. Window_Loaded fills the buttons for step index 0 and starts a one-second timer; its tick
 * and cmbStep_SelectionChanged both redraw the selected step. Edit buttons go through
 * XProtocolManager, and the use button toggles one flag bit via SettingParameterBitValue.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;

namespace XProtocol.SetupWindows.MushrommStorage_V230
{
    /// <summary>
    /// SetupWnd_MushrommStorage_V230.xaml 的交互逻辑
    /// </summary>
    public partial class SetupWnd_MushrommStorage_V230 : Window
    {
        /// <summary>
        /// Address of step index 0's temperature, the first register of the first five-register
        /// block. The click handlers also write 339 as a literal.
        /// </summary>
        const UInt16 BaseAddress = 339;
        const UInt16 ItemCount = 5;
        /// <summary>
        /// Created in Window_Loaded and stopped in Window_Closing. It ticks on the UI thread, so
        /// the tick handler can write button contents directly.
        /// </summary>
        System.Windows.Threading.DispatcherTimer UpdateDataTimer;

        /// <summary>
        /// Only SettingParameterBitValue checks this here, and it refuses NORMAL users.
        /// </summary>
        public UserAuthority OwnerAuthority { get; set; }
        /// <summary>
        /// Device whose recent_data cache is shown and changed. When it is null, display updates
        /// are skipped.
        /// </summary>
        public Controller controller { get; set; }
        public SetupWnd_MushrommStorage_V230()
        {
            InitializeComponent();
            // Merges the current language dictionary so every Res2Str key resolves against it.
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult requires the window to have been opened with ShowDialog.
            DialogResult = true;
            this.Close();
        }


        // get resource string
        private String Res2Str(String key)
        {
            // A key missing from the merged dictionaries yields null, and the cast keeps that
            // null.
            return ((string)Resources[key]);
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (controller != null)
            {
                // Bit 0 of recent_data[137] (address 337) is step index 0's use flag.
                int SendData = controller.recent_data[137];

                if ((SendData & (1 << 0)) > 0)
                    btnSetUse.Content = Res2Str("used");
                else
                    btnSetUse.Content = Res2Str("unused");
                
                // recent_data[139..143] are step index 0's block, addresses 339–343.
                int data = controller.recent_data[139];
                // Temperature is stored in tenths, so a raw 253 is shown as 25.3℃. Rounding to two
                // places removes noise left by the 0.1 multiply.
                double tmp = data * 0.1;
                tmp = Math.Round(tmp, 2);
                btnSetTemper.Content = tmp.ToString() + "℃";

                data = controller.recent_data[140];
                tmp = data * 0.1;
                tmp = Math.Round(tmp, 2);
                btnSetHumi.Content = tmp.ToString() + "%";

                // CO2 is stored directly in PPM, without scaling.
                data = controller.recent_data[141];
                tmp = data;
                tmp = Math.Round(tmp, 2);
                btnSetCO2.Content = tmp.ToString() + "PPM";

                // Step index 0's day count at address 342.
                data = controller.recent_data[142];
                tmp = data;
                tmp = Math.Round(tmp, 2);
                btnSetDay.Content = tmp.ToString() + Res2Str("days");

                // Step index 0's hour value at address 343.
                data = controller.recent_data[143];
                tmp = data;
                tmp = Math.Round(tmp, 2);

                btnSetTime.Content = tmp.ToString() + Res2Str("hours");
            }


            UpdateDataTimer = new System.Windows.Threading.DispatcherTimer();
            // A one-second refresh keeps the buttons in step with the controller cache.
            UpdateDataTimer.Interval = new TimeSpan(0, 0, 1);
            UpdateDataTimer.Tick += UpdateDataTimer_Tick;
            UpdateDataTimer.IsEnabled = true;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Stops further ticks, so the handler no longer rewrites buttons once the window is
            // closing.
            UpdateDataTimer.IsEnabled = false;
        }

        private void UpdateDataTimer_Tick(object sender, EventArgs e)
        {
            if (controller != null)
            {
                int tagAddress = cmbStep.SelectedIndex;
                int step = cmbStep.SelectedIndex;
                // Five registers per step from 139. For index 3 the block is 154–158: temperature
                // 154, humidity 155, CO2 156, days 157, hours 158.
                tagAddress = tagAddress * 5 + 139;

                // Indices 16–19 renumber to bits 0–3, because their flags live in the second use
                // register.
                if (cmbStep.SelectedIndex == 16)
                {
                    step = 0;
                }
                else if (cmbStep.SelectedIndex == 17)
                {
                    step = 1;
                }
                else if (cmbStep.SelectedIndex == 18)
                {
                    step = 2;
                }
                else if (cmbStep.SelectedIndex == 19)
                {
                    step = 3;
                }

                int SendData;
                // Below 16 the flag is in recent_data[137] (address 337); from 16 on it is in
                // recent_data[138] (address 338).
                if (cmbStep.SelectedIndex < 16)
                {
                    SendData = controller.recent_data[137];

                    // >> binds tighter than &, so this tests bit `step`. With a register value of
                    // 0b0101, step 2 reads as used and step 1 as unused.
                    if ((SendData >> step & (1 << 0)) > 0)
                        btnSetUse.Content = Res2Str("used");
                    else
                        btnSetUse.Content = Res2Str("unused");
                }
                else
                {
                    SendData = controller.recent_data[138];
                    if ((SendData >> step & (1 << 0)) > 0)
                        btnSetUse.Content = Res2Str("used");
                    else
                        btnSetUse.Content = Res2Str("unused");
                }

                // Each field is the block start plus a fixed offset: 0 temperature, 1 humidity, 2
                // CO2, 3 days, 4 hours.
                SendData = controller.recent_data[tagAddress];
                double tmp = SendData * 0.1;
                tmp = Math.Round(tmp, 2);
                btnSetTemper.Content = tmp.ToString() + "℃";

                // Humidity in tenths of a percent, at block offset 1.
                SendData = controller.recent_data[tagAddress + 1];
                tmp = SendData * 0.1;
                tmp = Math.Round(tmp, 2);
                btnSetHumi.Content = tmp.ToString() + "%";

                SendData = controller.recent_data[tagAddress + 2];
                tmp = SendData;
                tmp = Math.Round(tmp, 2);
                btnSetCO2.Content = tmp.ToString() + "PPM";

                SendData = controller.recent_data[tagAddress + 3];
                tmp = SendData;
                tmp = Math.Round(tmp, 2);
                btnSetDay.Content = tmp.ToString() + Res2Str("days");

                SendData = controller.recent_data[tagAddress + 4];
                tmp = SendData;
                tmp = Math.Round(tmp, 2);

                btnSetTime.Content = tmp.ToString() + Res2Str("hours");
            }
        }

        private void cmbStep_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (controller != null)
            {
                // Repeats the tick's reads so a new selection is shown at once, without waiting up
                // to a second for the timer.
                int tagAddress = cmbStep.SelectedIndex;
                int step = cmbStep.SelectedIndex;
                tagAddress = tagAddress * 5 + 139;

                if (cmbStep.SelectedIndex == 16)
                {
                    step = 0;
                }
                else if (cmbStep.SelectedIndex == 17)
                {
                    step = 1;
                }
                else if (cmbStep.SelectedIndex == 18)
                {
                    step = 2;
                }
                else if (cmbStep.SelectedIndex == 19)
                {
                    step = 3;
                }

                int SendData;
                if (cmbStep.SelectedIndex < 16)
                {
                    SendData = controller.recent_data[137];

                    if ((SendData >> step & (1 << 0)) > 0)
                        btnSetUse.Content = Res2Str("used");
                    else
                        btnSetUse.Content = Res2Str("unused");
                }
                else
                {
                    SendData = controller.recent_data[138];
                    if ((SendData >> step & (1 << 0)) > 0)
                        btnSetUse.Content = Res2Str("used");
                    else
                        btnSetUse.Content = Res2Str("unused");
                }

                // Same block layout as the tick handler: block offset 0 is temperature, in tenths
                // of a degree.
                SendData = controller.recent_data[tagAddress];
                double tmp = SendData * 0.1;
                tmp = Math.Round(tmp, 2);
                btnSetTemper.Content = tmp.ToString() + "℃";

                SendData = controller.recent_data[tagAddress + 1];
                tmp = SendData * 0.1;
                tmp = Math.Round(tmp, 2);
                btnSetHumi.Content = tmp.ToString() + "%";

                SendData = controller.recent_data[tagAddress + 2];
                tmp = SendData;
                tmp = Math.Round(tmp, 2);
                btnSetCO2.Content = tmp.ToString() + "PPM";

                SendData = controller.recent_data[tagAddress + 3];
                tmp = SendData;
                tmp = Math.Round(tmp, 2);
                btnSetDay.Content = tmp.ToString() + Res2Str("day");

                SendData = controller.recent_data[tagAddress + 4];
                tmp = SendData;
                tmp = Math.Round(tmp, 2);

                btnSetTime.Content = tmp.ToString() + Res2Str("hours");
            }
        }

        private void btnSetUse_Click(object sender, RoutedEventArgs e)
        {
            // Indices 0–15 select bit 1 << index, and 16–19 select bit 1 << (index − 16), so index
            // 17 gives 0x0002. Any other index keeps 0x0001.
            UInt16 bit = 0x0001;

            if (cmbStep.SelectedIndex == 0) bit = 0x0001;
            else if (cmbStep.SelectedIndex == 1) bit = 0x0002;
            else if (cmbStep.SelectedIndex == 2) bit = 0x0004;
            else if (cmbStep.SelectedIndex == 3) bit = 0x0008;
            else if (cmbStep.SelectedIndex == 4) bit = 0x0010;
            else if (cmbStep.SelectedIndex == 5) bit = 0x0020;
            else if (cmbStep.SelectedIndex == 6) bit = 0x0040;
            else if (cmbStep.SelectedIndex == 7) bit = 0x0080;
            else if (cmbStep.SelectedIndex == 8) bit = 0x0100;
            else if (cmbStep.SelectedIndex == 9) bit = 0x0200;
            else if (cmbStep.SelectedIndex == 10) bit = 0x0400;
            else if (cmbStep.SelectedIndex == 11) bit = 0x0800;
            else if (cmbStep.SelectedIndex == 12) bit = 0x1000;
            else if (cmbStep.SelectedIndex == 13) bit = 0x2000;
            else if (cmbStep.SelectedIndex == 14) bit = 0x4000;
            else if (cmbStep.SelectedIndex == 15) bit = 0x8000;
            else if (cmbStep.SelectedIndex == 16) bit = 0x0001;
            else if (cmbStep.SelectedIndex == 17) bit = 0x0002;
            else if (cmbStep.SelectedIndex == 18) bit = 0x0004;
            else if (cmbStep.SelectedIndex == 19) bit = 0x0008;

            // The selected index decides which register receives the bit: 337 for 0–15, 338 for
            // 16–19, matching the registers the display reads.
            if (cmbStep.SelectedIndex < 16)
            {
                string itemName = string.Format("{0}[{1}{2}]", Res2Str("use_schedule"),cmbStep.SelectedIndex + 1, Res2Str("step_2"));

                SettingParameterBitValue(itemName,
                                    337, bit, (UInt16)getMaskValue(bit),
                                    Res2Str("used"), Res2Str("unused"));
            }
            else
            {
                string itemName = string.Format("{0}[{1}{2}]", Res2Str("use_schedule"),cmbStep.SelectedIndex + 1, Res2Str("step_2"));
                SettingParameterBitValue(itemName,
                                            338, bit, (UInt16)getMaskValue(bit),
                                            Res2Str("used"), Res2Str("unused"));
            }
        }

        private void btnSetTemper_Click(object sender, RoutedEventArgs e)
        {
            // Address 339 + 5 × index. Index 19 gives 434, shown from recent_data[234]. The 10.0
            // passed below pairs with the ×0.1 used for display.
            UInt16 address = (UInt16)(cmbStep.SelectedIndex * 5 + 339);
            string sOldValue = btnSetTemper.Content.ToString();
            string itemName = String.Format("{0}[{1}{2}]", Res2Str("set_temp"),cmbStep.SelectedIndex + 1, Res2Str("step_2"));
            // Accepted temperature range here is −40.0 to 80.0 ℃.
            string sRange = String.Format("{0}:-40.0~80.0℃", Res2Str("range"));

            XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, sOldValue, "℃", address, 10.0, sRange, -40.0, 80.0);
        }

        private void btnSetHumi_Click(object sender, RoutedEventArgs e)
        {
            // Block offset 1, so humidity for index 2 is at address 350.
            UInt16 address = (UInt16)(cmbStep.SelectedIndex * 5 + 339 + 1);
            string sOldValue = btnSetHumi.Content.ToString();
            string itemName = String.Format("{0}[{1}{2}]", Res2Str("set_humi"), cmbStep.SelectedIndex + 1, Res2Str("step_2"));
            string sRange = String.Format("{0}:0.1~100.0%", Res2Str("range"));

            XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, sOldValue, "%", address, 10.0, sRange, 0.1, 100.0);
        }

        private void btnSetCO2_Click(object sender, RoutedEventArgs e)
        {
            // Block offset 2. CO2 is passed with a factor of 1.0 because it is displayed unscaled.
            // Accepted range is 0–10000 PPM.
            UInt16 address = (UInt16)(cmbStep.SelectedIndex * 5 + 339 + 2);
            string sOldValue = btnSetCO2.Content.ToString();
            string itemName = String.Format("{0}[{1}{2}]", "CO2", cmbStep.SelectedIndex + 1, Res2Str("step_2"));
            string sRange = String.Format("{0}:0~10000PPM", Res2Str("range"));

            XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, sOldValue, "PPM", address, 1.0, sRange, 0.0, 10000.0);
        }

        private void btnSetDay_Click(object sender, RoutedEventArgs e)
        {
            // Block offset 3. Accepted range is 0–99 days.
            UInt16 address = (UInt16)(cmbStep.SelectedIndex * 5 + 339 + 3);
            string sOldValue = btnSetDay.Content.ToString();
            string itemName = String.Format("{0}[{1}{2}]", Res2Str("days"), cmbStep.SelectedIndex + 1, Res2Str("step_2"));
            string sRange = String.Format("{0}:0~99" + Res2Str("days"), Res2Str("range"));

            XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, sOldValue, Res2Str("days"), address, 1.0, sRange, 0.0, 99.0);
        }

        private void btnSetTime_Click(object sender, RoutedEventArgs e)
        {
            // Block offset 4. Accepted range is 0–23 hours.
            UInt16 address = (UInt16)(cmbStep.SelectedIndex * 5 + 339 + 4);
            string sOldValue = btnSetTime.Content.ToString();
            string itemName = String.Format("{0}[{1}{2}]", Res2Str("setting_time"),cmbStep.SelectedIndex + 1, Res2Str("step_2"));
            string sRange = String.Format("{0}:0~23" + Res2Str("hours"), Res2Str("range"));

            XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, sOldValue, Res2Str("hours"), address, 1.0, sRange, 0.0, 23.0);
        }

        /// <summary>
        /// Guards run in order: user authority, then controller presence, then running state. Any
        /// failure shows a message and returns without writing. Otherwise the method toggles `bit`
        /// in the register at `address`, taking the other bits from the cached value.
        /// </summary>
        protected void SettingParameterBitValue(String itemName, UInt16 address, UInt16 bit, UInt16 mask_bit, String on_value, String off_value)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }



            // Maps a write address to its cache index: 337 becomes 137 and 338 becomes 138.
            int index = address - 200;
            bool value = (controller.recent_data[index] & bit) > 0;

            MessageBoxResult res;
            // The prompt names the value the bit will change to, which is the opposite of its
            // current state.
            if (value == true)
                res = MessageBox.Show($"{itemName} {Res2Str("changed")} : {off_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                res = MessageBox.Show($"{itemName} {Res2Str("changed")} : {on_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (res == MessageBoxResult.No)
            {
                return;
            }

            value = !value;

            // The mask keeps every other flag. For index 15, bit 0x8000 with mask 0x7FFF turns a
            // cached 0x8001 into 0x0001 when switching off; switching on ORs 0x8000 back in.
            UInt16 newValue = (UInt16)(controller.recent_data[index] & mask_bit);
            if (value == true) 
                newValue |= bit;

            string comment = $"{itemName} {Res2Str("changed")} : {(value ? on_value : off_value)}";
            // On success the user sees "applied". On failure the manager's DisplayErrMsg is shown.
            if (SetValueForController(address, newValue, comment) == true)
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
        }

        /// <summary>
        /// Writes through XProtocolManager. Only when that write reports success is the change
        /// recorded through InsertControllingData.
        /// </summary>
        protected bool SetValueForController(UInt16 address, double value, String comment)
        {
            if (XProtocolManager.Instance().SetValueForController(controller, address, value, comment, "", 1, 5))
            {
                InsertControllingData(controller.ConverterID, controller.ID, address, comment);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Forwards the converter ID, controller ID, address and comment to
        /// XProtocolManager.InsertControllingData.
        /// </summary>
        protected void InsertControllingData(ushort converterID, byte controllerID, UInt16 tagAddress, String comment)
        {
            XProtocolManager.Instance().InsertControllingData(converterID, controllerID, tagAddress, comment);
        }

        /// <summary>
        /// XOR with 0xffff flips the low 16 bits, so 0x0008 becomes 0xFFF7, the mask that clears
        /// only that bit.
        /// </summary>
        private int getMaskValue(int value)
        {
            return value ^ 0xffff;
        }
    }
}
