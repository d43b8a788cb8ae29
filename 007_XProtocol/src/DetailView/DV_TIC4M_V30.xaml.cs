/*
 * Shows and edits one controller's state in a detail view. UpdateUI takes a raw data block and
 * finds each value by its register address through CalAddress. It then scales or maps the value
 * and writes it into named text blocks, LED images and animation states. Bit flags at addresses
 * 207 and 225 drive the output and warning lamps, and 224 drives the power and forced-defrost
 * buttons. Each setup handler builds a unit suffix and range message and passes the target
 * address, scale and limits to a base-class routine. Current values come from
 * controller.recent_data, whose index is the address minus 200 in every handler here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Facilities;
using XControls;
using XLanguage;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TIC4M_V30.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TIC4M_V30 : BaseDetailView
    {
        /// <summary>
        /// Assigns no controller, so the two image handlers guard against a null controller with an
        /// error box.
        /// </summary>
        public DV_TIC4M_V30()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the controller used by every handler below. The header label can only be set
        /// after InitializeComponent has created txtDetailController.
        /// </summary>
        public DV_TIC4M_V30(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            this.controller = ctrl;
        }

        /// <summary>
        /// Null or empty input returns before any control is touched, so the view keeps its last
        /// shown values. Each value is fetched by register address through CalAddress rather than
        /// by a fixed index into data.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            #region DATA 처리
            Int16 int16Value;
            
            string displayvalue;

            int i = 0;

            // Address 207 holds the output flags in the byte at i + 1: 0x01 fan, 0x02 compressor,
            // 0x04 heating and 0x08 defrosting, each driving its own LED.
            i = CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[i + 1], 0x01, imgOutputFan);
            SetLEDForSystem(data[i + 1], 0x02, imgOutputComp);
            SetLEDForSystem(data[i + 1], 0x04, imgOutputHeating);
            SetLEDForSystem(data[i + 1], 0x08, imgOutputDefrosting);

            // The defrost animation runs when either heating or defrosting is set. For example,
            // 0x06 sets compressor and heating, so Defrost and the compressor group animate while
            // the evaporator stays still.
            if ((data[i + 1] & 0x04) > 0 || (data[i + 1] & 0x08) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // One bit switches these four animations together, so they always share a single
            // running or stopped state.
            if ((data[i + 1] & 0x02) > 0)//compressor 
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
                UpdateAnimation(ani, "SolenoidValve", true);
                UpdateAnimation(ani, "Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
                UpdateAnimation(ani, "SolenoidValve", false);
                UpdateAnimation(ani, "Pipe", false);
            }

            // The evaporator animation follows only the fan bit, independent of the compressor
            // state.
            if ((data[i + 1] & 0x01) > 0)//fan 
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Temperatures arrive as signed tenths of a degree. Raw 235 prints 23.5℃, and raw -50
            // prints -5.0℃ with the F1 format.
            int16Value = CalAddress.mGetConverterAddrToInt16(data, 209);
            displayvalue = string.Format("{0:F1}℃", int16Value * 0.1);
            UpdateTextBlock(txtKeyValue1, displayvalue);

            int16Value = CalAddress.mGetConverterAddrToInt16(data, 210);
            displayvalue = string.Format("{0:F1}℃", int16Value * 0.1);
            UpdateTextBlock(txtKeyValue2, displayvalue);

            int16Value = CalAddress.mGetConverterAddrToInt16(data, 213);
            displayvalue = string.Format("{0}{1}", int16Value, Res2Str("minute"));
            UpdateTextBlock(txtDefrostingExtraTime, displayvalue);

            // The value is split into hours and minutes only from 60 up. Raw 135 gives 135 / 60 =
            // 2 hours and 135 % 60 = 15 minutes, while raw 45 shows as 45 minutes. Integer
            // division keeps the hour part whole.
            int16Value = CalAddress.mGetConverterAddrToInt16(data, 216);
            if (int16Value >= 60) displayvalue = string.Format("{0}{1}{2}{3}", int16Value / 60, Res2Str("hours"), int16Value % 60, Res2Str("minute"));
            else displayvalue = string.Format("{0}{1}", int16Value % 60, Res2Str("minute"));
            UpdateTextBlock(txtDefrostCycleExtraTime, displayvalue);

            // Address 224 carries the key lock bits in the byte at i + 1. Mask 1 feeds the power
            // image and mask 2 the forced-defrost image, the same values the two mouse handlers
            // pass back.
            i = CalAddress.mGetConverterAddressPos(224);

            // Key Lock + Power
            SetImagePowerButton(imgPower, data[i + 1], 1);

            // Key Lock + Defrost
            SetImageDefrostButton(imgForcedDefrost, data[i + 1], 2);

            // Address 225 packs nine alarm flags: all eight bits of the byte at i + 1, followed by
            // bit 1 of the byte at i.
            i = CalAddress.mGetConverterAddressPos(225);

            // Alarm
            SetLEDForWarning(data[i + 1], 1, imgWarnFan);
            SetLEDForWarning(data[i + 1], 2, imgWarnComp);
            SetLEDForWarning(data[i + 1], 4, imgWarnHeater);
            SetLEDForWarning(data[i + 1], 8, imgWarnDefrosting);
            SetLEDForWarning(data[i + 1], 16, imgWarnIndoorTemperSensor);
            SetLEDForWarning(data[i + 1], 32, imgWarnDefrostTemperSensor);
            SetLEDForWarning(data[i + 1], 64, imgWarnTemporaryTemperSensor);
            SetLEDForWarning(data[i + 1], 128, imgWarnHighTemperSensor);
            // This is the only warning read from byte i, which makes room for a ninth flag beyond
            // the eight bits of i + 1.
            SetLEDForWarning(data[i], 1, imgWarnLowTemperSensor);

            int16Value = CalAddress.mGetConverterAddrToInt16(data, 228);
            displayvalue = string.Format("{0:F1}℃", int16Value * 0.1);
            UpdateTextBlock(txtSetupTemper, displayvalue);
            
            int16Value = CalAddress.mGetConverterAddrToInt16(data, 229);
            displayvalue = string.Format("{0:F1}℃", int16Value * 0.1);
            UpdateTextBlock(txtSetupCoolingDeviation, displayvalue);
            
            int16Value = CalAddress.mGetConverterAddrToInt16(data, 230);
            displayvalue = string.Format("{0:F1}℃", int16Value * 0.1);
            UpdateTextBlock(txtSetupHeatingDeviation, displayvalue);

            // Delays, codes and accumulated hours from here on are read unsigned, and their setup
            // ranges start at 0 or 1.
            UInt16 int16ValueF;

            // A zero delay is shown as unused rather than as 0 sec. The matching setup handler
            // offers 0 under the same label.
            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 231);
            if (int16ValueF == 0) displayvalue = Res2Str("unused");
            else displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("sec"));
            UpdateTextBlock(txtSetupOutageRecovery, displayvalue);
            
            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 232);
            if (int16ValueF == 0) displayvalue = Res2Str("unused");
            else displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, displayvalue);
            
            // Cooling delay has no unused case, so 0 appears as 0 followed by the seconds label.
            // Its handler likewise offers only 1 to 250.
            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 233);
            displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, displayvalue);

            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 234);
            if (int16ValueF == 0) displayvalue = Res2Str("unused");
            else displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, displayvalue);

            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (int16ValueF == 0) displayvalue = Res2Str("unused");
            else displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, displayvalue);

            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 236);
            if (int16ValueF == 0) displayvalue = Res2Str("unused");
            else displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarmDelay, displayvalue);

            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 237);
            if (int16ValueF == 0) displayvalue = Res2Str("unused");
            else displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeaterAlarmDelay, displayvalue);

            // The setup range for this alarm bottoms out at -50.0℃, which is raw -500. Raw -501,
            // one step lower, marks the alarm as unused, so anything at or below it shows unused
            // instead of -50.1℃.
            int16Value = CalAddress.mGetConverterAddrToInt16(data, 238);
            if (int16Value <= -501) displayvalue = Res2Str("unused");
            else displayvalue = string.Format("{0:F1}℃", int16Value * 0.1);
            UpdateTextBlock(txtSetupLowTemperAlarm, displayvalue);

            int16Value = CalAddress.mGetConverterAddrToInt16(data, 239);
            if (int16Value <= -501) displayvalue = Res2Str("unused");
            else displayvalue = string.Format("{0:F1}℃", int16Value * 0.1);
            UpdateTextBlock(txtSetupHighTemperAlarm, displayvalue);

            // Maps defrost type codes 0, 1 and 2 to text, the same three keys
            // btnSetupDefrostType_Click offers. Any other code shows Unknown.
            int16Value = CalAddress.mGetConverterAddrToInt16(data, 240);
            if (int16Value == 0) displayvalue = "OFF";
            else if (int16Value == 1) displayvalue = Res2Str("heater");
            else if (int16Value == 2) displayvalue = Res2Str("natural");
            else displayvalue = "Unknown";
            UpdateTextBlock(txtSetupDefrostType, displayvalue);

            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 241);
            displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("hours"));
            UpdateTextBlock(txtSetupDefrostCycle, displayvalue);

            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 242);
            displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostTime, displayvalue);

            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 243);
            if (int16ValueF == 0) displayvalue = Res2Str("unused");
            else displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostAndAirBlowDelay, displayvalue);

            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 244);
            if (int16ValueF == 0) displayvalue = Res2Str("unused");
            else displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostAndCoolingDelay, displayvalue);

            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 245);
            if (int16ValueF == 0) displayvalue = Res2Str("unused");
            else displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostAndHighTemperAlarm, displayvalue);

            // Addresses 246 and 247 choose the label of two outputs. At 246, 0 labels the heating
            // output heating and anything else defrost. At 247, 0 labels the defrosting output
            // defrost and anything else alarm.
            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 246);
            UpdateTextBlock(txtOutputHeating, (int16ValueF == 0) ? Res2Str("heating") : Res2Str("defrost"));

            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 247);
            UpdateTextBlock(txtOutputDefrosting, (int16ValueF == 0) ? Res2Str("defrost") : Res2Str("alarm"));

            int16Value = CalAddress.mGetConverterAddrToInt16(data, 255);
            displayvalue = string.Format("{0:F1}℃", int16Value * 0.1);
            UpdateTextBlock(txtSetupSensorCal1, displayvalue);

            int16Value = CalAddress.mGetConverterAddrToInt16(data, 256);
            displayvalue = string.Format("{0:F1}℃", int16Value * 0.1);
            UpdateTextBlock(txtSetupSensorCal2, displayvalue);

            // The max and min at 258 and 259 are also the limits btnSetupTemper_Click reads from
            // recent_data for the setpoint range.
            int16Value = CalAddress.mGetConverterAddrToInt16(data, 258);
            displayvalue = string.Format("{0:F1}℃", int16Value * 0.1);
            UpdateTextBlock(txtSetupTemperMax, displayvalue);

            int16Value = CalAddress.mGetConverterAddrToInt16(data, 259);
            displayvalue = string.Format("{0:F1}℃", int16Value * 0.1);
            UpdateTextBlock(txtSetupTemperMin, displayvalue);

            // Fan type code 0 or 1 matches the keys btnSetupFanType_Click offers; any other code
            // shows Unknown.
            int16Value = CalAddress.mGetConverterAddrToInt16(data, 260);
            if (int16Value == 0) displayvalue = Res2Str("always2");
            else if (int16Value == 1) displayvalue = Res2Str("auto");
            else displayvalue = "Unknown";
            UpdateTextBlock(txtSetupFanType, displayvalue);

            // Accumulated hours are shown raw, with no split into days.
            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 261);
            displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("hours"));
            UpdateTextBlock(txtFanAccumTime, displayvalue);

            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 262);
            displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("hours"));
            UpdateTextBlock(txtCompAccumTime, displayvalue);

            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 263);
            displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("hours"));
            UpdateTextBlock(txtHeaterAccumTime, displayvalue);

            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 264);
            displayvalue = string.Format("{0}{1}", int16ValueF, Res2Str("hours"));
            UpdateTextBlock(txtReservedAccumTime, displayvalue);

            // Same tenths scaling as the other temperatures, so raw -25 shows -2.5℃.
            int16Value = CalAddress.mGetConverterAddrToInt16(data, 270);
            //Defrost End Temperature
            displayvalue = string.Format("{0:F1}℃", int16Value * 0.1);
            UpdateTextBlock(txtSetupDefrostEndTemper, displayvalue);

            // Any nonzero value shows used, not only 1.
            int16ValueF = CalAddress.mGetConverterAddrToUInt16(data, 271);
            if (int16ValueF == 0) displayvalue = Res2Str("unused");
            else displayvalue = Res2Str("used");
            //Whether to Use Defrost Sensor (No : 0 / Yes : 1)
            UpdateTextBlock(txtSetupUseDefrostSensor, displayvalue);


            #endregion

        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string suffix = "℃";
            // The setpoint range follows the controller's own limits. recent_data[59] and [58]
            // hold the raw min and max of addresses 259 and 258, scaled by 0.1. Raw -400 and 1500
            // therefore give the message -40.0~150.0℃.
            string mes = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[59] * 0.1, controller.recent_data[58] * 0.1), suffix);

            // The 10F scale matches the tenths UpdateUI shows for address 228. The same scaled min
            // and max serve as the limits named in the message.
            SetupControllerValue(sender, suffix, 228, 10F, mes, controller.recent_data[59] * 0.1, controller.recent_data[58] * 0.1);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string suffix = "℃";
            // Both deviation settings use a fixed 0.1 to 9.9 range in tenths, so the smallest step
            // is raw 1.
            string mes = Range2Str("0.1~9.9", suffix);

            SetupControllerValue(sender, suffix, 229, 10F, mes, 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string suffix = "℃";
            string mes = Range2Str("0.1~9.9", suffix);

            SetupControllerValue(sender, suffix, 230, 10F, mes, 0.1, 9.9);
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string suffix = Res2Str("sec");
            string mes = Range2Str("1~250", suffix);

            // Besides the 1 to 250 range, passes 0 labelled unused as an extra value. It also
            // passes a flag for whether the stored value at index 31 is already 0, matching how
            // UpdateUI shows zero here.
            SetupControllerValue_SingleMatchedValue(sender, suffix, 231, 1F, mes, 1F, 250F, true, 0F, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string suffix = Res2Str("sec");
            string mes = Range2Str("1~250", suffix);

            // Same pattern for address 232: the flag for 0 comes from recent_data[32].
            SetupControllerValue_SingleMatchedValue(sender, suffix, 232, 1F, mes, 1F, 250F, true, 0F, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string suffix = Res2Str("sec");
            string mes = Range2Str("1~250", suffix);

            // Uses the plain parameter setup with no unused option, in step with UpdateUI printing
            // 0 at address 233 as a number.
            ParameterSetupControllerValue(sender, suffix, 233, 1F, mes, 1F, 250F);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string suffix = Res2Str("sec");
            string mes = Range2Str("1~250", suffix);

            // Address 234 follows the 0 = unused pattern, with the flag taken from
            // recent_data[34].
            SetupControllerValue_SingleMatchedValue(sender, suffix, 234, 1F, mes, 1F, 250F, true, 0F, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string suffix = Res2Str("sec");
            string mes = Range2Str("1~250", suffix);

            // Address 235 follows the same pattern, with the flag taken from recent_data[35].
            SetupControllerValue_SingleMatchedValue(sender, suffix, 235, 1F, mes, 1F, 250F, true, 0F, Res2Str("unused"), controller.recent_data[35] == 0);
        }

        private void btnSetupCompAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            string suffix = Res2Str("sec");
            string mes = Range2Str("1~250", suffix);

            // Address 236 follows the same pattern, with the flag taken from recent_data[36].
            SetupControllerValue_SingleMatchedValue(sender, suffix, 236, 1F, mes, 1F, 250F, true, 0F, Res2Str("unused"), controller.recent_data[36] == 0);
        }

        private void btnSetupHeaterAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            string suffix = Res2Str("sec");
            string mes = Range2Str("1~250", suffix);

            // Address 237 follows the same pattern, with the flag taken from recent_data[37].
            SetupControllerValue_SingleMatchedValue(sender, suffix, 237, 1F, mes, 1F, 250F, true, 0F, Res2Str("unused"), controller.recent_data[37] == 0);
        }

        private void btnSetupLowTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            string suffix = "℃";
            string mes = Range2Str("-50.0~50.0", suffix);

            // Here -501 is the extra unused value instead of 0, the same raw value UpdateUI checks
            // for. With the 10F scale, the allowed -50.0 to 50.0 maps to raw -500 to 500, so -501
            // lies just outside the range.
            SetupControllerValue_SingleMatchedValue(sender, suffix, 238, 10F, mes, -50F, 50F, true, -501, Res2Str("unused"), controller.recent_data[38] == -501);
        }

        private void btnSetupHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            string suffix = "℃";
            string mes = Range2Str("-50.0~50.0", suffix);

            // Same as the low alarm, for address 239 and recent_data[39].
            SetupControllerValue_SingleMatchedValue(sender, suffix, 239, 10F, mes, -50F, 50F, true, -501, Res2Str("unused"), controller.recent_data[39] == -501);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // List keys 0, 1 and 2 are the codes UpdateUI maps for address 240. The current
            // selection is taken from recent_data[40].
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            SetupControllerListValue(sender, controller.recent_data[40], 240, true, items);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            string suffix = Res2Str("hours");
            string mes = Range2Str("1~24", suffix);

            // Defrost cycle accepts whole hours 1 to 24, with scale 1 so the entered number is the
            // raw value.
            ParameterSetupControllerValue(sender, suffix, 241, 1F, mes, 1F, 24F);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            string suffix = Res2Str("minute");
            string mes = Range2Str("1~60", suffix);

            // Defrost time accepts 1 to 60 minutes, the unit UpdateUI prints for address 242.
            ParameterSetupControllerValue(sender, suffix, 242, 1F, mes, 1F, 60F);
        }

        private void btnSetupDefrostAndAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            string suffix = Res2Str("sec");
            string mes = Range2Str("1~250", suffix);

            // Address 243 uses the 0 = unused pattern, with the flag from recent_data[43].
            SetupControllerValue_SingleMatchedValue(sender, suffix, 243, 1F, mes, 1F, 250F, true, 0F, Res2Str("unused"), controller.recent_data[43] == 0);
        }

        private void btnSetupDefrostAndCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string suffix = Res2Str("sec");
            string mes = Range2Str("1~250", suffix);

            // Address 244 uses the 0 = unused pattern, with the flag from recent_data[44].
            SetupControllerValue_SingleMatchedValue(sender, suffix, 244, 1F, mes, 1F, 250F, true, 0F, Res2Str("unused"), controller.recent_data[44] == 0);
        }

        private void btnSetupDefrostAndHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            string suffix = Res2Str("minute");
            string mes = Range2Str("1~60", suffix);

            // Unlike the delays above, the range here is 1 to 60 minutes, but 0 still means
            // unused.
            SetupControllerValue_SingleMatchedValue(sender, suffix, 245, 1F, mes, 1F, 60F, true, 0F, Res2Str("unused"), controller.recent_data[45] == 0);
        }

        private void btnSetupFanType_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 and 1 match the two codes UpdateUI maps for address 260. The current
            // selection is taken from recent_data[60].
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("always2"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[60], 260, true, items);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Returns before recent_data is read when no controller is assigned, as happens with
            // the parameterless constructor.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes the last reported value of address 224 together with mask 1, the bit UpdateUI
            // reads for the power image.
            SetupChangePowerValue(224, (UInt16)controller.recent_data[24], (UInt16)1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Uses the same address 224 and its last reported value, but with mask 2, the
            // forced-defrost bit UpdateUI reads.
            SetupChangeDefrostValue(224, (UInt16)controller.recent_data[24], (byte)2);
        }

        /// <summary>
        /// Puts the output LEDs, button images and warning LEDs into their zero state and empties
        /// the key and setup text blocks before real data arrives. The warning images are reset
        /// through SetLEDForSystem with mask 0.
        /// </summary>
        public override void InitializeUI()
        {
            SetLEDForSystem(0, 0x01, imgOutputFan);
            SetLEDForSystem(0, 0x02, imgOutputComp);
            SetLEDForSystem(0, 0x04, imgOutputHeating);
            SetLEDForSystem(0, 0x08, imgOutputDefrosting);

            UpdateTextBlock(txtKeyValue1, "");
            UpdateTextBlock(txtKeyValue2, "");

            // Key Lock + Power
            SetImagePowerButton(imgPower, 0, 0);

            // Key Lock + Defrost
            SetImageDefrostButton(imgForcedDefrost, 0, 0);

            // Alarm
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnDefrosting);
            SetLEDForSystem(0, 0, imgWarnIndoorTemperSensor);
            SetLEDForSystem(0, 0, imgWarnDefrostTemperSensor);
            SetLEDForSystem(0, 0, imgWarnTemporaryTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHighTemperSensor);
            SetLEDForSystem(0, 0, imgWarnLowTemperSensor);

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompAlarmDelay, "");
            UpdateTextBlock(txtSetupHeaterAlarmDelay, "");
            UpdateTextBlock(txtSetupLowTemperAlarm, "");
            UpdateTextBlock(txtSetupHighTemperAlarm, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupDefrostAndAirBlowDelay, "");
            UpdateTextBlock(txtSetupDefrostAndCoolingDelay, "");
            UpdateTextBlock(txtSetupDefrostAndHighTemperAlarm, "");
            UpdateTextBlock(txtSetupFanType, "");
            UpdateTextBlock(txtFanAccumTime, "");
            UpdateTextBlock(txtCompAccumTime, "");
            UpdateTextBlock(txtHeaterAccumTime, "");
            UpdateTextBlock(txtReservedAccumTime, "");

        }

        private void btnSetupSensorCal1_Click(object sender, RoutedEventArgs e)
        {
            string suffix = "℃";
            string mes = Range2Str("-9.9~9.9", suffix);

            // Sensor calibration offsets are entered in tenths, from -9.9 to 9.9℃, matching the
            // scaling UpdateUI applies at 255.
            ParameterSetupControllerValue(sender, suffix, 255, 10F, mes, -9.9, 9.9);
        }

        private void btnSetupSensorCal2_Click(object sender, RoutedEventArgs e)
        {
            string suffix = "℃";
            string mes = Range2Str("-9.9~9.9", suffix);

            // Same calibration range for the second sensor at address 256.
            ParameterSetupControllerValue(sender, suffix, 256, 10F, mes, -9.9, 9.9);
        }

        private void btnSetupTemperMax_Click(object sender, RoutedEventArgs e)
        {
            string suffix = "℃";
            string mes = Range2Str("-40.0~150.0", suffix);

            // The 258 limit accepts -40.0 to 150.0℃ in tenths, and btnSetupTemper_Click uses it as
            // the setpoint maximum.
            ParameterSetupControllerValue(sender, suffix, 258, 10F, mes, -40F, 150F);
        }

        private void btnSetupTemperMin_Click(object sender, RoutedEventArgs e)
        {
            string suffix = "℃";
            string mes = Range2Str("-40.0~150.0", suffix);

            // The 259 limit uses the same range, and btnSetupTemper_Click uses it as the setpoint
            // minimum.
            ParameterSetupControllerValue(sender, suffix, 259, 10F, mes, -40F, 150F);
        }

        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            string suffix = "℃";
            string mes = Range2Str("-40.0~150.0", suffix);

            // Defrost end temperature shares the -40.0 to 150.0℃ range with scale 10.
            ParameterSetupControllerValue(sender, suffix, 270, 10F, mes, -40F, 150F);
        }

        private void btnSetupUseDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Keys 0 and 1 match UpdateUI for address 271. The current selection comes from
            // recent_data[71].
            SetupControllerListValue(sender, controller.recent_data[71], 271, true, items);
        }

    }
}
