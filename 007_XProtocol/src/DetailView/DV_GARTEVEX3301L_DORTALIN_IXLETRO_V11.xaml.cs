/*
 * Shows the live state of one refrigeration controller and lets the user change its settings.
 * UpdateUI takes a register frame and decodes 16-bit words from data[3] onward, with the earlier
 * byte as the high byte, into temperatures, durations and modes. It then drives the system LEDs,
 * warning LEDs and plant animation from the bit flags in data[34], data[35] and data[36], and for
 * one protocol key it also shows two alarm delays. The button handlers open setup dialogs through
 * the base class for register numbers 200 and up. Where a handler needs the current raw value, it
 * reads controller.recent_data at the register number minus 200. InitializeUI returns the view to
 * a blank, stopped state.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Common;

using XControls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_GARTEVEX3301L_DORTALIN_IXLETRO_V11.xaml
    /// </summary>
    public partial class DV_GARTEVEX3301L_DORTALIN_IXLETRO_V11 : BaseDetailView
    {
        /// <summary>
        /// Leaves controller unset, so UpdateUI returns before decoding anything until a controller
        /// is supplied.
        /// </summary>
        public DV_GARTEVEX3301L_DORTALIN_IXLETRO_V11()
        {
            InitializeComponent();
            Init();
        }

        public DV_GARTEVEX3301L_DORTALIN_IXLETRO_V11(Controller ctrl, String controllerName)
        {
            InitializeComponent();

            // The controller name is written before controller is assigned, so it shows even when
            // ctrl is null.
            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;

            Init();

            if(controller != null)
            {
                // Only this protocol key shows the two alarm-delay buttons; UpdateUI checks the
                // same key before it fills their text blocks from registers 223 and 224.
                if (controller.ProtocolKey == "UCSS3301LINTNSGAYOONV120001")
                {
                    ShowControl(btnSetupLowTemperAlarm, true);
                    ShowControl(btnSetupHighTemperAlarm, true);
                }
            }
        }

        /// <summary>
        /// Both constructors call this after InitializeComponent; its body is empty, so it changes
        /// nothing.
        /// </summary>
        private void Init()
        {

        }

        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame, or a view with no controller, leaves every control unchanged.
            if (data == null) return;
            if (data.Length == 0) return;

            if (controller == null) return;

            // One two-byte buffer is refilled for each field, so each field only needs its two
            // bytes copied in before the conversion.
            byte[] _temp = new byte[2];

            // Set temperature
            _temp[0] = data[4];
            // Bytes are copied in swapped order because BitConverter reads in host order, which is
            // little-endian on x86/x64 Windows; data[3] becomes the high byte. Example:
            // data[3]=0x00, data[4]=0xC8 gives 200, shown as 20.0℃, and 0xFF,0x38 gives -200,
            // shown as -20.0℃.
            _temp[1] = data[3];

            // The set temperature is signed and in tenths of a degree; the same text goes to both
            // the main panel and the settings list.
            short _stemp = BitConverter.ToInt16(_temp, 0);
            String str;

            double _dtemp;

            ushort _utemp;

            _dtemp = _stemp * 0.1;
            str = _dtemp.ToString() + "℃";

            UpdateTextBlock(txtSetupTemperMainPanel, str);
            UpdateTextBlock(txtSetupTemper, str);

            // Word at data[5..6] is the register the cooling-deviation button writes as 201. It is
            // signed tenths, like the set temperature.
            _temp[0] = data[6];
            _temp[1] = data[5];

            _stemp = BitConverter.ToInt16(_temp, 0);
            _dtemp = _stemp * 0.1;

            str = _dtemp.ToString() + "℃";
            UpdateTextBlock(txtSetupToleranceTemper, str);

            _temp[0] = data[8];
            _temp[1] = data[7];

            // Defrost cycle is a whole number of hours, where 0 means the cycle is off. Example: 0
            // shows the "unused" text, and 6 shows "6" followed by the hours unit.
            _utemp = BitConverter.ToUInt16(_temp, 0);

            if (_utemp == 0) str = Res2Str("unused");
            else str = _utemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, str);

            _temp[0] = data[10];
            _temp[1] = data[9];

            // Defrost time in minutes is shown as is, with no special text for 0.
            _utemp = BitConverter.ToUInt16(_temp, 0);

            str = _utemp.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, str);

            _temp[0] = data[12];
            _temp[1] = data[11];

            // Only the low byte data[12] is used, cast to sbyte, so the sign comes from that byte
            // alone. Example: 0xFB becomes -5, shown as -0.5℃.
            sbyte _sbtemp = (sbyte)data[12];

            _dtemp = _sbtemp * 0.1;
            str = _dtemp.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorTolerance, str);

            _temp[0] = data[14];
            _temp[1] = data[13];

            _utemp = BitConverter.ToUInt16(_temp, 0);
            // Raw values above 19 are tenths of a degree, so 50 shows 5.0℃. Exactly 19 is the
            // marker the low-temperature button also treats as "unused".
            if (_utemp > 19)
            {
                _dtemp = _utemp * 0.1;
                str = _dtemp.ToString() + "℃";
            }
            else if (_utemp == 19)
                str = Res2Str("unused");

            UpdateTextBlock(txtSetupLowTemper, str);

            _temp[0] = data[16];
            _temp[1] = data[15];

            _utemp = BitConverter.ToUInt16(_temp, 0);
            // Same rule as the low limit, with 19 as the "unused" marker; the high-limit button
            // passes the same 19.
            if (_utemp > 19)
            {
                _dtemp = _utemp * 0.1;
                str = _dtemp.ToString() + "℃";
            }
            else if (_utemp == 19)
                str = Res2Str("unused");

            UpdateTextBlock(txtSetupHiTemper, str);

            _temp[0] = data[20];
            _temp[1] = data[19];

            _utemp = BitConverter.ToUInt16(_temp, 0);
            // Any nonzero defrost type shows as heater; the list dialog for register 208 offers
            // only 0 and 1.
            if (_utemp == 0) 
                str = Res2Str("natural");
            else
                str = Res2Str("heater");
            UpdateTextBlock(txtSetupDefrostType, str);

            // Register 209 is located through the address helper rather than a fixed offset, and
            // only the single byte at ip + 1 is read as minutes, with 0 meaning unused.
            int ip = Util.CalAddress.mGetConverterAddressPos(209);
            _utemp = data[ip + 1];
            
            if (_utemp == 0) str = Res2Str("unused");
            else str = _utemp.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupCoolingDelayAfterDefrosting, str);

            _temp[0] = data[24];
            _temp[1] = data[23];

            _utemp = BitConverter.ToUInt16(_temp, 0);

            if (_utemp == 0) str = Res2Str("unused");
            else str = _utemp.ToString() + Res2Str("minute");
            // Word at data[23..24] matches register 210, the air-blow delay after defrost, where 0
            // shows as unused.
            UpdateTextBlock(txtetupAirBlowAfterDefrosting, str);

            _temp[0] = data[26];
            _temp[1] = data[25];

            _utemp = BitConverter.ToUInt16(_temp, 0);
            // Zero means manual air-blow control and any other value means auto, matching the two
            // items the register 211 dialog offers.
            if (_utemp == 0) str = Res2Str("manual");
            else str = Res2Str("auto");
            UpdateTextBlock(txtSetupAirBlowControl_Cooling, str);

            _temp[0] = data[28];
            _temp[1] = data[27];

            _utemp = BitConverter.ToUInt16(_temp, 0);
            // Zero means the pump-down ends on the LP input instead of a time, so "LP" is shown;
            // otherwise the value is in seconds.
            if (_utemp == 0) str = "LP";
            else str = _utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, str);

            ip = Util.CalAddress.mGetConverterAddressPos(213);

            _temp[0] = data[28];
            _temp[1] = data[27];

            _utemp = BitConverter.ToUInt16(_temp, 0);
            // The IN1 text is chosen only by the byte at ip + 1 for register 213: 0 is LP and
            // anything else is defrost.
            if (data[ip + 1] == 0) str = "LP";
            else str = Res2Str("defrost");
            UpdateTextBlock(txtSetupIN1, str);

            _temp[0] = data[32];
            _temp[1] = data[31];

            _utemp = BitConverter.ToUInt16(_temp, 0);
            // Raw 1 marks heating deviation as unused; other values are tenths of a degree, so 15
            // shows 1.5℃.
            if (_utemp == 1)
                str = Res2Str("unused");
            else
            {
                _dtemp = _utemp * 0.1;
                str = _dtemp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHeatingTolerance, str);


            // Picture Control
            // 전원
            SetImagePowerButton(imgPower, data[34], 0x01);

            //강제제상
            SetImageDefrostButton(imgForcedDefrost, data[34], 0x02);


            // 시스템 상태
            SetLEDForSystem(data[34], 0x02, imgSystemDefrost);
            // Bits of data[34], the low byte of the word that register 215 covers, map to one LED
            // each: 0x02 defrost, 0x04 solenoid, 0x08 compressor, 0x10 fan, 0x20 defrost heater,
            // 0x40 room heater.
            SetLEDForSystem(data[34], 0x04, imgSystemSol);
            SetLEDForSystem(data[34], 0x08, imgSystemComp);
            SetLEDForSystem(data[34], 0x10, imgSystemFan);
            SetLEDForSystem(data[34], 0x20, imgSystemDefrostHeater);
            SetLEDForSystem(data[34], 0x40, imgSystemRoomHeater);


            // 에러 상태
            SetLEDForWarning(data[36], 0x01, imgWarnSensor);
            // Warning flags come from both bytes of the word at data[35..36]: four bits of
            // data[36] are read here, and data[35] supplies the LP warnings below.
            SetLEDForWarning(data[36], 0x10, imgWarnLowTemper);
            SetLEDForWarning(data[36], 0x20, imgWarnHiTemper);
            SetLEDForWarning(data[36], 0x40, imgWarnComp);
            SetLEDForWarning(data[36], 0x80, imgWarnFan);

            SetLEDForWarning(data[35], 0x10, imgWarnLP);
            SetLEDForWarning(data[35], 0x80, imgWarnLPUnstabled);


            // 실내 온도
            _temp[0] = data[38];
            _temp[1] = data[37];
            // Room temperature is signed tenths like the set temperature, but "F1" always shows
            // one decimal: raw 200 gives "20.0℃" here, while ToString above gives "20℃".
            _stemp = BitConverter.ToInt16(_temp, 0);
            _dtemp = _stemp * 0.1;

            double _maindtemp = _dtemp;
            str = String.Format("{0:F1}℃", _maindtemp);
            UpdateTextBlock(txtCurTemperMainPanel, str);

            // While the defrost bit 0x02 is set, both delay countdowns are blanked and registers
            // 221 and 222 are not read.
            bool isSkip = (data[34] & 0x02) > 0;
            if(isSkip)
            {
                UpdateTextBlock(txtAirBlowDelay, "");
            }
            else
            {
                ip = Util.CalAddress.mGetConverterAddressPos(221);
                _utemp = data[ip + 1];


                // A nonzero byte shows as "label : N" plus the seconds unit, and zero clears the
                // line.
                if (_utemp > 0)
                    UpdateTextBlock(txtAirBlowDelay, String.Format("{0} : {1}{2}", Res2Str("airblow_delay"), _utemp, Res2Str("sec")));
                else
                    UpdateTextBlock(txtAirBlowDelay, "");
            }

            if (isSkip)
            {
                UpdateTextBlock(txtCoolingDelay, "");
            }
            else
            {
                ip = Util.CalAddress.mGetConverterAddressPos(222);
                _utemp = data[ip + 1];

                if (_utemp > 0)
                    UpdateTextBlock(txtCoolingDelay, String.Format("{0} : {1}{2}", Res2Str("cooling_delay"), _utemp, Res2Str("sec")));
                else
                    UpdateTextBlock(txtCoolingDelay, "");
            }


            // Animation Control
            if ((data[34] & 0x02) > 0 || (data[34] & 0x20) > 0 || (data[34] & 0x40) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);
          
            // The defrost animation runs if any of bits 0x02, 0x20 or 0x40 is set, so either
            // heater alone is enough to show it.
            if ((data[34] & 0x04) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            // One compressor bit drives both the compressor and the condenser animations.
            if ((data[34] & 0x08) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            if ((data[34] & 0x10) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

          
            // The pipe animation follows the solenoid or the compressor bit, so it runs if either
            // is on.
            if ((data[34] & 0x04) > 0 || (data[34] & 0x08) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            if (controller != null)
            {
                // These two alarm delays are read as 16-bit values through the address helper, in
                // minutes, where 0 shows as unused; other protocol keys leave their text blocks
                // untouched.
                if (controller.ProtocolKey == "UCSS3301LINTNSGAYOONV120001")
                {
                    // low temperature alarm delay
                    _utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);

                    if (_utemp == 0) str = Res2Str("unused");
                    else str = String.Format("{0}{1}", _utemp, Res2Str("minute"));
                    UpdateTextBlock(txtSetupLowTemperAlarm, str);

                    // high temperature alarm delay
                    _utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);

                    if (_utemp == 0) str = Res2Str("unused");
                    else str = String.Format("{0}{1}", _utemp, Res2Str("minute"));
                    UpdateTextBlock(txtSetupHighTemperAlarm, str);
                }
            }
        }
        #region Control Event
        #region Button

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            String ranges = String.Format("{0} : -45.0~45.0℃", Res2Str("range"));
            // The scale 10 matches the tenths-of-a-degree decoding UpdateUI uses for register 200.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, ranges, -45, 45);
        }

        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            String ranges = String.Format("{0} : 0.2~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupToleranceTemper.Text, "℃", 201, 10, ranges, 0.1, 5);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            String ranges = String.Format("{0} : 0~24{1}", Res2Str("range"), Res2Str("hours"));
            // Scale 1 is used for whole-hour and whole-minute registers that UpdateUI shows
            // without scaling.
            SetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 202, 1, ranges, 0, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            String ranges = String.Format("{0} : 1~59{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 203, 1, ranges, 1, 59);
        }

        private void btnSetupCoolingDelayAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            String ranges = String.Format("{0} : 1~120{1}", Res2Str("range"), Res2Str("minute"));
            // The trailing arguments give the raw value 0 the "unused" label, and the last flag is
            // true when recent_data[9], the current raw value of register 209, already holds that
            // 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupCoolingDelayAfterDefrosting.Text,
                                                    Res2Str("minute"), 209, 1, ranges, 1, 120, true, 0, Res2Str("unused"),
                                                    controller.recent_data[9] == 0);
        }

        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            String ranges = String.Format("{0} : 1~120{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtetupAirBlowAfterDefrosting.Text,
                                                    Res2Str("minute"), 210, 1, ranges, 1, 120, true, 0, Res2Str("unused"),
                                                    controller.recent_data[10] == 0);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            String ranges = String.Format("{0} : 0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 214, 10, ranges, 0.1, 9.9);
        }

        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            String ranges = String.Format("{0} : -5.0~5.0℃", Res2Str("range"));
            // The sensor deviation goes through ParameterSetupControllerValue, unlike the other
            // temperature settings in this view.
            ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupSensorTolerance.Text, "℃", 204, 10, ranges, -5, 5);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            String ranges = String.Format("{0} : 2.0~30.0℃", Res2Str("range"));
            // Here the special raw value is 19, the same "unused" marker UpdateUI checks for
            // register 205.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", 205, 10, ranges, 2, 30,
                                                    true, 19, Res2Str("unused"), controller.recent_data[5] == 19);
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            String ranges = String.Format("{0} : 2.0~30.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", 206, 10, ranges, 2, 30, true, 19, Res2Str("unused"), controller.recent_data[6] == 19);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));

            // The dialog starts from recent_data[8], the current raw value of register 208, and
            // offers exactly the two codes UpdateUI labels.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, true, items);
        }

        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[11], 211, true, items);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            String ranges = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // For pump-down the special value 0 is labelled "LP" rather than unused, as in
            // UpdateUI.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 212,
                                                    1, ranges, 1, 250, true, 0, "LP", controller.recent_data[12] == 0);
        }

        private void btnSetupIN1_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "LP");
            items.Add(1, Res2Str("defrost"));

            SetupControllerListValue("IN1", controller.recent_data[13], 213, true, items);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
            {
            // Only the two image handlers check controller for null, and they show an error box
            // instead of sending.
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes the last known raw value of register 215 with mask 0x01, the bit UpdateUI
            // reads from data[34] for the power image.
            SetupChangePowerValue(215, (ushort)controller.recent_data[15], 0x01);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Uses the same register 215 value as power, but with mask 0x02, the defrost bit that
            // also blanks the delay countdowns in UpdateUI.
            SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 0x02);
        }

        private void btnSetupLowTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The alarm delay buttons are shown only for the protocol key checked in the
            // constructor; values are 1 to 250 minutes, and 0 means unused.
            String ranges = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("low_temper_alarm_delay"), txtSetupLowTemperAlarm.Text,
                                                    Res2Str("minute"), 223, 1, ranges, 1, 250, true, 0, Res2Str("unused"),
                                                    controller.recent_data[23] == 0);
        }

        private void btnSetupHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            String ranges = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("high_temper_alarm_delay"), txtSetupHighTemperAlarm.Text,
                                                    Res2Str("minute"), 224, 1, ranges, 1, 250, true, 0, Res2Str("unused"),
                                                    controller.recent_data[24] == 0);
        }
        #endregion Buttton
        #endregion Control Event
        /// <summary>
        /// Stops the animation, passes zero flags to every LED and the power image, and clears the
        /// temperature texts and most setting texts. The next UpdateUI call fills them again.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0x00, 0x00);
            SetLEDForSystem(0x00, 0x00, imgSystemDefrost);
            SetLEDForSystem(0x00, 0x00, imgSystemSol);
            SetLEDForSystem(0x00, 0x00, imgSystemComp);
            SetLEDForSystem(0x00, 0x00, imgSystemFan);
            SetLEDForSystem(0x00, 0x00, imgSystemDefrostHeater);
            SetLEDForSystem(0x00, 0x00, imgSystemRoomHeater);
            SetLEDForSystem(0x00, 0x00, imgWarnSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnLowTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnHiTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnComp);
            SetLEDForSystem(0x00, 0x00, imgWarnFan);
            SetLEDForSystem(0x00, 0x00, imgWarnLP);
            SetLEDForSystem(0x00, 0x00, imgWarnLPUnstabled);


            // Both main-panel temperatures are cleared here, so they show nothing until the next
            // frame arrives.
            UpdateTextBlock(txtSetupTemperMainPanel, "");
            UpdateTextBlock(txtCurTemperMainPanel, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupToleranceTemper, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupSensorTolerance, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHiTemper, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtetupAirBlowAfterDefrosting, "");
            UpdateTextBlock(txtSetupAirBlowControl_Cooling, "");

            UpdateTextBlock(txtSetupPumpDown, "");


            UpdateTextBlock(txtSetupHeatingTolerance, "");
        }
    }
}
