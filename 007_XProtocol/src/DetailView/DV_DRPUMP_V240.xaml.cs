/*
 * Shows a detail panel for a pump controller with ten numbered outputs, each with a name, a
 * warning flag, an on/off flag and a work-time counter. The Controller constructor builds one
 * DRPumpControllerItem, makes it the DataContext and takes the name table from the controller.
 * UpdateUI then rewrites that same item from each raw data frame, so the bindings refresh without
 * the context being replaced. The ten power buttons read the on/off flag from the bound item and
 * send the opposite value to their own write address, 200 through 209, through the base class's
 * SetValueForController.
 */
using System;
using XControls;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_DRPUMP_V240.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_DRPUMP_V240 : BaseDetailView
    {
        /// <summary>
        /// The one view model that the bindings and every click handler share; Init creates it and
        /// UpdateUI changes it in place, so it is null until Init has run.
        /// </summary>
        DRPumpControllerItem controllerItem;

        /// <summary>
        /// This constructor skips Init, so controllerItem and names stay null and UpdateUI would
        /// throw if it were called on a view built this way.
        /// </summary>
        public DV_DRPUMP_V240()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: controller must be set before the name table is read from it, and
        /// Init must run before any UpdateUI call so controllerItem exists.
        /// </summary>
        public DV_DRPUMP_V240(Common.Controller ctrl)
        {
            InitializeComponent();
            if (ctrl != null)
            {
                controller = ctrl;
                controller = ctrl;
            }
            // The entry stored under "DRPUMP" is cast straight to Dictionary<string, string>, so
            // the cast throws if that entry holds another type.
            names = (Dictionary<string, string>)(controller.additional_List)["DRPUMP"];
            Init();

            UpdateTextBlock(txtDetailController, controller.Name); //header controller name
        }
        /// <summary>
        /// Maps the keys "S1" to "S10" to display names; UpdateUI reads all ten keys on every call,
        /// so a missing key throws KeyNotFoundException.
        /// </summary>
        Dictionary<string, string> names;

        void Init()
        {
            controllerItem = new DRPumpControllerItem();
            // Setting the DataContext once means later property changes on controllerItem reach
            // the XAML bindings without the context being rebound.
            this.DataContext = controllerItem;
        }

        /// <summary>
        /// Empty; the constructor sets up all state and UpdateUI refreshes it.
        /// </summary>
        public override void InitializeUI()
        {
        }

        /// <summary>
        /// Decodes one frame into controllerItem: bit flags for warnings and on/off, 16-bit
        /// counters for work time, then names and overall status. It assumes that pos + 1 is in
        /// range for each position from mGetConverterAddressPos and that data has at least 119
        /// bytes for the fixed read at index 118.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Two-byte scratch buffer, reused for all ten work-time words.
            byte[] temp = new byte[2];
            int pos;

            // check warning alarm
            pos = Util.CalAddress.mGetConverterAddressPos(237);
            // Controllers 1 to 8 take bits 0 to 7 of the byte at pos + 1; for example, 0x05 there
            // sets warnings for controllers 1 and 3 only.
            controllerItem.IsCtrl1Warning = (data[pos + 1] & 0x01) > 0 ? true : false;
            controllerItem.IsCtrl2Warning = (data[pos + 1] & 0x02) > 0 ? true : false;
            controllerItem.IsCtrl3Warning = (data[pos + 1] & 0x04) > 0 ? true : false;
            controllerItem.IsCtrl4Warning = (data[pos + 1] & 0x08) > 0 ? true : false;
            controllerItem.IsCtrl5Warning = (data[pos + 1] & 0x10) > 0 ? true : false;
            controllerItem.IsCtrl6Warning = (data[pos + 1] & 0x20) > 0 ? true : false;
            controllerItem.IsCtrl7Warning = (data[pos + 1] & 0x40) > 0 ? true : false;
            controllerItem.IsCtrl8Warning = (data[pos + 1] & 0x80) > 0 ? true : false;
            // Controllers 9 and 10 take bits 0 and 1 of the other byte, at pos, in the same word.
            controllerItem.IsCtrl9Warning = (data[pos] & 0x01) > 0 ? true : false;
            controllerItem.IsCtrl10Warning = (data[pos] & 0x02) > 0 ? true : false;

            // check ON/OFF
            pos = Util.CalAddress.mGetConverterAddressPos(254);
            // The on/off layout differs from the warnings: controllers 1 to 8 use the byte at pos
            // + 1 of the word for address 254.
            controllerItem.IsCtrl1ON = (data[pos + 1] & 0x01) > 0 ? true : false;
            controllerItem.IsCtrl2ON = (data[pos + 1] & 0x02) > 0 ? true : false;
            controllerItem.IsCtrl3ON = (data[pos + 1] & 0x04) > 0 ? true : false;
            controllerItem.IsCtrl4ON = (data[pos + 1] & 0x08) > 0 ? true : false;
            controllerItem.IsCtrl5ON = (data[pos + 1] & 0x10) > 0 ? true : false;
            controllerItem.IsCtrl6ON = (data[pos + 1] & 0x20) > 0 ? true : false;
            controllerItem.IsCtrl7ON = (data[pos + 1] & 0x40) > 0 ? true : false;
            controllerItem.IsCtrl8ON = (data[pos + 1] & 0x80) > 0 ? true : false;
            // Controllers 9 and 10 move to the next address, 255, and again read the byte at pos +
            // 1, not the byte at pos.
            pos = Util.CalAddress.mGetConverterAddressPos(255);
            controllerItem.IsCtrl9ON = (data[pos + 1] & 0x01) > 0 ? true : false;
            controllerItem.IsCtrl10ON = (data[pos + 1] & 0x02) > 0 ? true : false;


            // check work time
            pos = Util.CalAddress.mGetConverterAddressPos(225);
            // The word is stored with its high byte at pos, so the bytes are swapped before
            // BitConverter reads them. For example, data[pos] = 0x01 and data[pos + 1] = 0x2C give
            // temp = {0x2C, 0x01}, which reads as 0x012C = 300 on a little-endian host.
            temp[0] = data[pos + 1];
            temp[1] = data[pos];
            controllerItem.Ctrl1WorkTime = BitConverter.ToUInt16(temp, 0);

            // Each of the other nine counters uses the same swap, at consecutive addresses 226 to
            // 234.
            pos = Util.CalAddress.mGetConverterAddressPos(226);
            temp[0] = data[pos + 1];
            temp[1] = data[pos];
            controllerItem.Ctrl2WorkTime = BitConverter.ToUInt16(temp, 0);

            pos = Util.CalAddress.mGetConverterAddressPos(227);
            temp[0] = data[pos + 1];
            temp[1] = data[pos];
            controllerItem.Ctrl3WorkTime = BitConverter.ToUInt16(temp, 0);

            pos = Util.CalAddress.mGetConverterAddressPos(228);
            temp[0] = data[pos + 1];
            temp[1] = data[pos];
            controllerItem.Ctrl4WorkTime = BitConverter.ToUInt16(temp, 0);

            pos = Util.CalAddress.mGetConverterAddressPos(229);
            temp[0] = data[pos + 1];
            temp[1] = data[pos];
            controllerItem.Ctrl5WorkTime = BitConverter.ToUInt16(temp, 0);

            pos = Util.CalAddress.mGetConverterAddressPos(230);
            temp[0] = data[pos + 1];
            temp[1] = data[pos];
            controllerItem.Ctrl6WorkTime = BitConverter.ToUInt16(temp, 0);

            pos = Util.CalAddress.mGetConverterAddressPos(231);
            temp[0] = data[pos + 1];
            temp[1] = data[pos];
            controllerItem.Ctrl7WorkTime = BitConverter.ToUInt16(temp, 0);

            pos = Util.CalAddress.mGetConverterAddressPos(232);
            temp[0] = data[pos + 1];
            temp[1] = data[pos];
            controllerItem.Ctrl8WorkTime = BitConverter.ToUInt16(temp, 0);

            pos = Util.CalAddress.mGetConverterAddressPos(233);
            temp[0] = data[pos + 1];
            temp[1] = data[pos];
            controllerItem.Ctrl9WorkTime = BitConverter.ToUInt16(temp, 0);

            pos = Util.CalAddress.mGetConverterAddressPos(234);
            temp[0] = data[pos + 1];
            temp[1] = data[pos];
            controllerItem.Ctrl10WorkTime = BitConverter.ToUInt16(temp, 0);

            // parsing names
            controllerItem.Ctrl1Name = this.names["S1"];
            controllerItem.Ctrl2Name = this.names["S2"];
            controllerItem.Ctrl3Name = this.names["S3"];
            controllerItem.Ctrl4Name = this.names["S4"];
            controllerItem.Ctrl5Name = this.names["S5"];
            controllerItem.Ctrl6Name = this.names["S6"];
            controllerItem.Ctrl7Name = this.names["S7"];
            controllerItem.Ctrl8Name = this.names["S8"];
            controllerItem.Ctrl9Name = this.names["S9"];
            controllerItem.Ctrl10Name = this.names["S10"];

            // The running state comes from the controller object rather than from the frame.
            controllerItem.IsRunning = controller.IsRunning;

            // This byte is indexed directly at offset 118, not through mGetConverterAddressPos;
            // bit 1 (0x02) drives the overall warning.
            if ((data[118] & 0x02) > 0)
                controllerItem.IsWarning = true;
            else
                controllerItem.IsWarning = false;

            // Any frame that reaches this point marks the view as connected; nothing in this class
            // sets the flag back to false.
            controllerItem.IsConnected = true;
        }

        /// <summary>
        /// Sends a power change for address 236, passing element 36 of controller.recent_data, cast
        /// to ushort, and 1 to the base class's SetupChangePowerValue. With no controller, it shows
        /// a localized error box instead.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
                    Res2Str("error"), System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Error);
            }
            else
                SetupChangePowerValue(236, (ushort)controller.recent_data[36], 1);
        }

        /// <summary>
        /// Shows the "applied" box only when SetValueForController returns true; on false it shows
        /// nothing here.
        /// </summary>
        private void DirectlyChangeValue(ushort address, double value, string comment)
        {
            if (SetValueForController(address, value, comment))
            {
                System.Windows.MessageBox.Show(Res2Str("applied"), Res2Str("ok"),
                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
            }
        }


        /// <summary>
        /// Toggles output 1 on address 200: it writes 1 when the bound item shows it off and 0 when
        /// it shows it on. The message names the output with Ctrl1Name.
        /// </summary>
        private void btnCtrl1Power_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double value = 0;
            Button btn = sender as Button;
            // When the button's DataContext is not a DRPumpControllerItem, drp is null and the
            // click does nothing.
            DRPumpControllerItem drp = btn.DataContext as DRPumpControllerItem;
            if (drp != null)
            {
                // The choice rests on the flag from the last UpdateUI, so a click between frames
                // acts on that snapshot, not on the live device state.
                if (drp.IsCtrl1ON == false)
                {
                    value = 1;
                    DirectlyChangeValue(200, value, string.Format(Res2Str("started_message"), drp.Ctrl1Name));
                }
                else
                {
                    value += 0;
                    // The value stays at its starting 0 here, so the stop request writes 0.
                    DirectlyChangeValue(200, value, string.Format(Res2Str("stopped_message"), drp.Ctrl1Name));
                }
            }
        }

        /// <summary>
        /// Same toggle for output 2, on address 201.
        /// </summary>
        private void btnCtrl2Power_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double value = 0;
            Button btn = sender as Button;
            DRPumpControllerItem drp = btn.DataContext as DRPumpControllerItem;
            if (drp != null)
            {
                if (drp.IsCtrl2ON == false)
                {
                    value = 1;
                    DirectlyChangeValue(201, value, string.Format(Res2Str("started_message"), drp.Ctrl2Name));
                }
                else
                {
                    value += 0;
                    DirectlyChangeValue(201, value, string.Format(Res2Str("stopped_message"), drp.Ctrl2Name));
                }
            }
        }

        /// <summary>
        /// Same toggle for output 3, on address 202.
        /// </summary>
        private void btnCtrl3Power_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double value = 0;
            Button btn = sender as Button;
            DRPumpControllerItem drp = btn.DataContext as DRPumpControllerItem;
            if (drp != null)
            {
                if (drp.IsCtrl3ON == false)
                {
                    value = 1;
                    DirectlyChangeValue(202, value, string.Format(Res2Str("started_message"), drp.Ctrl3Name));
                }
                else
                {
                    value = 0;
                    DirectlyChangeValue(202, value, string.Format(Res2Str("stopped_message"), drp.Ctrl3Name));
                }
            }
        }

        /// <summary>
        /// Same toggle for output 4, on address 203.
        /// </summary>
        private void btnCtrl4Power_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double value = 0;
            Button btn = sender as Button;
            DRPumpControllerItem drp = btn.DataContext as DRPumpControllerItem;
            if (drp != null)
            {
                if (drp.IsCtrl4ON == false)
                {
                    value = 1;
                    DirectlyChangeValue(203, value, string.Format(Res2Str("started_message"), drp.Ctrl4Name));
                }
                else
                {
                    value += 0;
                    DirectlyChangeValue(203, value, string.Format(Res2Str("stopped_message"), drp.Ctrl4Name));
                }
            }
        }

        /// <summary>
        /// Same toggle for output 5, on address 204.
        /// </summary>
        private void btnCtrl5Power_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double value = 0;
            Button btn = sender as Button;
            DRPumpControllerItem drp = btn.DataContext as DRPumpControllerItem;
            if (drp != null)
            {
                if (drp.IsCtrl5ON == false)
                {
                    value = 1;
                    DirectlyChangeValue(204, value, string.Format(Res2Str("started_message"), drp.Ctrl5Name));
                }
                else
                {
                    value = 0;
                    DirectlyChangeValue(204, value, string.Format(Res2Str("stopped_message"), drp.Ctrl5Name));
                }
            }
        }

        /// <summary>
        /// Same toggle for output 6, on address 205.
        /// </summary>
        private void btnCtrl6Power_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double value = 0;
            Button btn = sender as Button;
            DRPumpControllerItem drp = btn.DataContext as DRPumpControllerItem;
            if (drp != null)
            {
                if (drp.IsCtrl6ON == false)
                {
                    value = 1;
                    DirectlyChangeValue(205, value, string.Format(Res2Str("started_message"), drp.Ctrl6Name));
                }
                else
                {
                    value = 0;
                    DirectlyChangeValue(205, value, string.Format(Res2Str("stopped_message"), drp.Ctrl6Name));
                }
            }
        }

        /// <summary>
        /// Same toggle for output 7, on address 206.
        /// </summary>
        private void btnCtrl7Power_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double value = 0;
            Button btn = sender as Button;
            DRPumpControllerItem drp = btn.DataContext as DRPumpControllerItem;
            if (drp != null)
            {
                if (drp.IsCtrl7ON == false)
                {
                    value = 1;
                    DirectlyChangeValue(206, value, string.Format(Res2Str("started_message"), drp.Ctrl7Name));
                }
                else
                {
                    value = 0;
                    DirectlyChangeValue(206, value, string.Format(Res2Str("stopped_message"), drp.Ctrl7Name));
                }
            }
        }

        /// <summary>
        /// Same toggle for output 8, on address 207.
        /// </summary>
        private void btnCtrl8Power_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double value = 0;
            Button btn = sender as Button;
            DRPumpControllerItem drp = btn.DataContext as DRPumpControllerItem;
            if (drp != null)
            {
                if (drp.IsCtrl8ON == false)
                {
                    value = 1;
                    DirectlyChangeValue(207, value, string.Format(Res2Str("started_message"), drp.Ctrl8Name));
                }
                else
                {
                    value = 0;
                    DirectlyChangeValue(207, value, string.Format(Res2Str("stopped_message"), drp.Ctrl8Name));
                }
            }
        }

        /// <summary>
        /// Same toggle for output 9, on address 208; its IsCtrl9ON flag comes from address 255,
        /// unlike outputs 1 to 8.
        /// </summary>
        private void btnCtrl9Power_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double value = 0;
            Button btn = sender as Button;
            DRPumpControllerItem drp = btn.DataContext as DRPumpControllerItem;
            if (drp != null)
            {
                if (drp.IsCtrl9ON == false)
                {
                    value = 1;
                    DirectlyChangeValue(208, value, string.Format(Res2Str("started_message"), drp.Ctrl9Name));
                }
                else
                {
                    value = 0;
                    DirectlyChangeValue(208, value, string.Format(Res2Str("stopped_message"), drp.Ctrl9Name));
                }
            }
        }

        /// <summary>
        /// Same toggle for output 10, on address 209, the last of the ten consecutive write
        /// addresses.
        /// </summary>
        private void btnCtrl10Power_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double value = 0;
            Button btn = sender as Button;
            DRPumpControllerItem drp = btn.DataContext as DRPumpControllerItem;
            if (drp != null)
            {
                if (drp.IsCtrl10ON == false)
                {
                    value = 1;
                    DirectlyChangeValue(209, value, string.Format(Res2Str("started_message"), drp.Ctrl10Name));
                }
                else
                {
                    value = 0;
                    DirectlyChangeValue(209, value, string.Format(Res2Str("stopped_message"), drp.Ctrl10Name));
                }
            }
        }
    }
}
