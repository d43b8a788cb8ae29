/*
 * Displays and edits the settings of the step chosen in cmbStep: a use flag, a temperature, a
 * humidity and an hour value, plus a step count shared by all steps. Each value is read from
 * controller.recent_data at its write address minus 200, so the address-326 temperature of step
 * index 0 is shown from recent_data[126]. Window_Loaded fills the buttons for the first step and
 * starts a one-second DispatcherTimer; its tick and cmbStep_SelectionChanged both redraw the
 * buttons for the selected step, and Window_Closing stops the timer. Numeric buttons pass their
 * edit to XProtocolManager.ChangeControllerSetup, while the use button toggles one bit through
 * SettingParameterBitValue, which asks for confirmation, writes the register and logs the change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;

namespace XProtocol.SetupWindows.AIRCONCOTRAN_V100
{
    /// <summary>
    /// SetupWnd_AIRCON_RALVITIX_V100.xaml 的交互逻辑
    /// </summary>
    public partial class SetupWnd_AIRCON_RALVITIX_V100 : Window
    {
        /// <summary>
        /// Start of this window's address block. The use bits sit at BaseAddress + 11 (325), and
        /// the click handlers also write 314 as a literal.
        /// </summary>
        const UInt16 BaseAddress = 314;
        const UInt16 ItemCount = 4;
        /// <summary>
        /// Created in Window_Loaded and stopped in Window_Closing. It ticks on the UI thread, so
        /// the tick handler can set button contents directly.
        /// </summary>
        System.Windows.Threading.DispatcherTimer UpdateDataTimer;

        /// <summary>
        /// Only SettingParameterBitValue checks this here, and it refuses NORMAL users; the numeric
        /// edits pass no authority from this window.
        /// </summary>
        public UserAuthority OwnerAuthority { get; set; }
        /// <summary>
        /// Device whose recent_data cache is shown and changed. When it is null, every display
        /// update is skipped and the buttons keep their XAML content.
        /// </summary>
        public Controller controller { get; set; }
        public SetupWnd_AIRCON_RALVITIX_V100()
        {
            InitializeComponent();
            // Merges the current language dictionary, so every Res2Str key resolves against it.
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
                // This is the first step's view: bit 0 of recent_data[125] (address 325) is step
                // index 0's use flag.
                int SendData = controller.recent_data[125];

                if ((SendData & (1 << 0)) > 0)
                    btnSetUse.Content = Res2Str("used");
                else
                    btnSetUse.Content = Res2Str("unused");

                int data = controller.recent_data[126];
                // The raw register holds tenths of a degree, so 253 is shown as 25.3℃.
                double tmp = data * 0.1;
                // Rounding removes floating-point noise from the 0.1 scaling: a raw 3 gives
                // 0.30000000000000004 before rounding and 0.3 after.
                tmp = Math.Round(tmp, 2);
                btnSetTemper.Content = tmp.ToString() + "℃";

                // Step index 0's humidity, in tenths of a percent, at address 336.
                data = controller.recent_data[136];
                tmp = data * 0.1;
                tmp = Math.Round(tmp, 2);
                btnSetHumi.Content = tmp.ToString() + "%";

                // The shared step count at address 314, shown without scaling.
                data = controller.recent_data[114];
                tmp = data;
                tmp = Math.Round(tmp, 2);
                btnSetStep.Content = tmp.ToString() + Res2Str("step_2");

                // Step index 0's hour value at address 315.
                data = controller.recent_data[115];
                tmp = data;
                tmp = Math.Round(tmp, 2);
                btnSetTime.Content = tmp.ToString() + Res2Str("hours");
            }

            UpdateDataTimer = new System.Windows.Threading.DispatcherTimer();
            // A one-second refresh keeps the buttons in step with recent_data as the controller
            // cache changes.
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
                // Per-step registers lie in rows of consecutive addresses: hours at
                // recent_data[115 + step], temperature at [126 + step] and humidity at [136 +
                // step]. For step index 2 those are 117, 128 and 138.
                int tagAddress = cmbStep.SelectedIndex;
                int step = cmbStep.SelectedIndex;
                tagAddress += 114;

                int SendData = controller.recent_data[125];

                // >> binds tighter than &, so this tests bit `step` of the use register. For a
                // register value of 0b0101, step 2 reads as used and step 1 as unused.
                if ((SendData >> step & (1 << 0)) > 0)
                    btnSetUse.Content = Res2Str("used");
                else
                    btnSetUse.Content = Res2Str("unused");
                
                SendData = controller.recent_data[tagAddress + 12];
                double tmp = SendData * 0.1;
                tmp = Math.Round(tmp, 2);
                btnSetTemper.Content = tmp.ToString() + "℃";

                SendData = controller.recent_data[tagAddress + 22];
                tmp = SendData * 0.1;
                tmp = Math.Round(tmp, 2);
                btnSetHumi.Content = tmp.ToString() + "%";

                // The step count is one register for all steps, so it does not move with the
                // selection.
                SendData = controller.recent_data[114];
                tmp = SendData;
                tmp = Math.Round(tmp, 2);
                btnSetStep.Content = tmp.ToString() + Res2Str("step_2");

                SendData = controller.recent_data[tagAddress + 1];
                tmp = SendData;
                tmp = Math.Round(tmp, 2);
                btnSetTime.Content = tmp.ToString() + Res2Str("hours");
            }
        }

        /// <summary>
        /// Repeats the tick's per-step reads so the buttons change at once on selection, without
        /// waiting up to a second for the timer.
        /// </summary>
        private void cmbStep_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (controller != null)
            {
                int tagAddress = cmbStep.SelectedIndex;
                int step = cmbStep.SelectedIndex;
                tagAddress += 114;

                int SendData = controller.recent_data[125];

                if ((SendData >> step & (1 << 0)) > 0)
                    btnSetUse.Content = Res2Str("used");
                else
                    btnSetUse.Content = Res2Str("unused");

                SendData = controller.recent_data[tagAddress + 12];
                double tmp = SendData * 0.1;
                tmp = Math.Round(tmp, 2);
                btnSetTemper.Content = tmp.ToString() + "℃";

                SendData = controller.recent_data[tagAddress + 22];
                tmp = SendData * 0.1;
                tmp = Math.Round(tmp, 2);
                btnSetHumi.Content = tmp.ToString() + "%";

                SendData = controller.recent_data[tagAddress + 1];
                tmp = SendData;
                tmp = Math.Round(tmp, 2);
                btnSetTime.Content = tmp.ToString() + Res2Str("hours");

            }
        }

        private void btnSetUse_Click(object sender, RoutedEventArgs e)
        {
            // Indices 0–9 select bit 1 << index. Any other index keeps 0x0001.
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


            // The label shows the step one-based, so index 0 appears as step 1.
            string itemName = string.Format("{0}[{1}{2}]", Res2Str("use_schedule"),cmbStep.SelectedIndex + 1, Res2Str("step_2"));
            // Writes address 325 (BaseAddress + 11), the register the display reads as
            // recent_data[125].
            SettingParameterBitValue(itemName,
                                BaseAddress + (UInt16)(4 * 0 + 11), bit, (UInt16)getMaskValue(bit),
                                Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetTemper_Click(object sender, RoutedEventArgs e)
        {
            // Address 326 + index, matching the display read of recent_data[126 + index]. The 10.0
            // passed below pairs with the ×0.1 used for display.
            UInt16 address = (UInt16)(cmbStep.SelectedIndex + 314 + 12);
            string sOldValue = btnSetTemper.Content.ToString();
            string itemName = String.Format("{0}[{1}{2}]", Res2Str("set_temp"),cmbStep.SelectedIndex + 1, Res2Str("step_2"));
            string sRange = String.Format("{0}:-40.0~85.0℃", Res2Str("range"));

            XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, sOldValue, "℃", address, 10.0, sRange, -40.0, 85.0);
        }

        private void btnSetHumi_Click(object sender, RoutedEventArgs e)
        {
            // Address 336 + index, which the display reads from recent_data[136 + index].
            UInt16 address = (UInt16)(cmbStep.SelectedIndex + 314 + 22);
            string sOldValue = btnSetHumi.Content.ToString();
            string itemName = String.Format("{0}[{1}{2}]", Res2Str("set_humi"), cmbStep.SelectedIndex + 1, Res2Str("step_2"));
            string sRange = String.Format("{0}:0.1~100.0%", Res2Str("range"));

            XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, sOldValue, "%", address, 10.0, sRange, 0.1, 100.0);
        }

        private void btnSetStep_Click(object sender, RoutedEventArgs e)
        {
            // The step count always goes to address 314, whatever step is selected; only the label
            // carries the selected step number.
            UInt16 address = 314;
            string sOldValue = btnSetStep.Content.ToString();
	        string itemName = String.Format("{0}[{1}{2}]", Res2Str("step_2"),cmbStep.SelectedIndex + 1, Res2Str("step_2"));
            string sRange = String.Format("{0}:1~10", Res2Str("range"));

            XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, sOldValue, Res2Str("step_2"), address, 1.0, sRange, 1.0, 10.0);
        }

        private void btnSetTime_Click(object sender, RoutedEventArgs e)
        {
            // Address 315 + index, which the display reads from recent_data[115 + index]. Accepted
            // range is 0–23 hours.
            UInt16 address = (UInt16)(cmbStep.SelectedIndex + 314 + 1);
            string sOldValue = btnSetTime.Content.ToString();
            string itemName = String.Format("{0}[{1}{2}]", Res2Str("setting_time"),cmbStep.SelectedIndex + 1, Res2Str("step_2"));
            string sRange = String.Format("{0}:0~23" + Res2Str("hours"), Res2Str("range"));

            XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, sOldValue, Res2Str("hours"), address, 1.0, sRange, 0.0, 23.0);
        }

        /// <summary>
        /// Guards run in order: user authority, then controller presence, then running state. Any
        /// failure shows a message and writes nothing. Otherwise the method toggles `bit` in the
        /// register at `address`, using the cached value as the source for the other bits.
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



            // Maps a write address to its cache index, so 325 becomes recent_data[125].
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

            // The mask clears the target bit and keeps the rest. With a cached 0x0005 and bit
            // 0x0004, the mask 0xFFFB gives 0x0001 when turning off; turning it back on ORs the
            // bit in, giving 0x0005.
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

        protected void InsertControllingData(ushort converterID, byte controllerID, UInt16 tagAddress, String comment)
        {
            XProtocolManager.Instance().InsertControllingData(converterID, controllerID, tagAddress, comment);
        }

        /// <summary>
        /// XOR with 0xffff flips the low 16 bits, so 0x0004 becomes 0xFFFB, the mask that clears
        /// only that bit.
        /// </summary>
        private int getMaskValue(int value)
        {
            return value ^ 0xffff;
        }
    }
}
