/*
 * Shows the live state and the setup parameters of one air-conditioning and humidity controller,
 * and lets the user change those parameters. UpdateUI takes a raw byte array and reads 16-bit
 * values by register address, 200 to 264, through the Util.CalAddress helpers. It scales or maps
 * each value to text and drives text blocks, LEDs, styled borders and named animations. Two
 * one-second DispatcherTimers created in Init blink the remote-stop and Haron-stop text while
 * their status bits stay set. List-style and optional-value click handlers read the current raw
 * value from controller.recent_data at the register address minus 200, and InitializeUI blanks the
 * fields and turns the indicators off.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Common;
using Util;
using Facilities;

namespace XProtocol.DetailView
{
    public partial class DV_AirConHybridHumidityV100 : BaseDetailView
    {
        #region Private members

        /// <summary>
        /// On and off looks for the four mode borders, fetched once from the view's resources in
        /// Init and applied by SetAirConStateCall.
        /// </summary>
        private Style AirConOnStyle = null;
        private Style AirConOffStyle = null;

        /// <summary>
        /// Blink timers for the remote-stop and Haron-stop texts. UpdateUI enables them from status
        /// bits, and their tick handlers toggle visibility.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop;
        private DispatcherTimer tFlickerHaronStop;

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves controller unset, so imgPower_MouseUp shows an error box instead of sending a
        /// power change.
        /// </summary>
        public DV_AirConHybridHumidityV100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored before Init. Click handlers later read its recent_data array to
        /// get the current raw register values.
        /// </summary>
        public DV_AirConHybridHumidityV100(Controller ctrl)
        {
            InitializeComponent();

            controller = ctrl;
            UpdateTextBlock(txtDetailController, ctrl.Name);
            Init();
        }

        private void Init()
        {
            // Both timers tick once per second and stay disabled until UpdateUI sees the matching
            // status bit set.
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stopping on Unloaded ends the ticking while the view is not shown. A later UpdateUI
            // call can enable the timer again.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            tFlickerHaronStop = new DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += new EventHandler(tFlickerHaronStop_Tick);
            Unloaded += (s, e) => tFlickerHaronStop.Stop();

            // The as-cast gives null when the resource is not a Style. SetAirConStateCall then
            // assigns that null to the border.
            AirConOnStyle = Resources["AirConStateON"] as Style;
            AirConOffStyle = Resources["AirConStateOFF"] as Style;
        }

        #endregion

        private delegate void ResizeCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Runs the height change directly when already on the panel's thread; otherwise it queues
        /// the call with BeginInvoke so the grid is touched only on its own dispatcher.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), bShow);
        }
        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// A fixed height of 45 shows the humidifier-current row and 0 collapses it. UpdateUI
        /// passes true only for humidifier type code 1.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
                HumidCurrentInCurValuesPanel.Height = new GridLength(45);
            else
                HumidCurrentInCurValuesPanel.Height = new GridLength(0);
        }

        #region about UI Update
        /// <summary>
        /// 상세UI에 데이타를 출력하기 위해서 데이타의 내용을 분석하는 곳.
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // Null or empty input returns at once and leaves the previous display as it was;
            // nothing is cleared.
            if (data == null)
                return;

            if (data.Length == 0)
                return;
            #region About Protocol for Extenral Control Input Address
            // Signed registers in tenths are scaled by 0.1 and printed with one decimal. A raw 235
            // shows as "23.5℃" and a raw -50 as "-5.0℃".
            short outputValue = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", outputValue * 0.1));
            outputValue = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", outputValue * 0.1));
            
            // Registers 202 to 204 are unsigned whole seconds printed unscaled: a raw 30 becomes
            // 30 followed by the localized seconds label.
            ushort uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            UpdateTextBlock(txtSetupPowerCutReturn, string.Format("{0}{1}", uValue, Res2Str("sec")));
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", uValue, Res2Str("sec")));
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            UpdateTextBlock(txtSetupCompAlarm, string.Format("{0}{1}", uValue, Res2Str("sec")));
            
            string str;
            // The three correction offsets come through the IgnoreHighBit helper as an sbyte and
            // are scaled by 0.1, so a result of -12 shows as "-1.2℃".
            sbyte sValue = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 206);
            UpdateTextBlock(txtSetupTemperCorrection, string.Format("{0:F1}℃", sValue * 0.1));
            sValue = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 207);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", sValue * 0.1));
            sValue = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 208);
            UpdateTextBlock(txtSetupAmperCorrection, string.Format("{0:F1}A", sValue * 0.1));

            // Voltage codes 0 to 4 map to fixed labels; any other code, e.g. 7, prints "unknown"
            // rather than failing. btnSetupVoltage_Click offers the same keys.
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 209);
            switch (uValue)
            {
                case 0: str = "220V"; break;
                case 1: str = "380V"; break;
                case 2: str = "440V"; break;
                case 3: str = "460V"; break;
                case 4: str = "480V"; break;
                default: str = "unknown"; break;
            }
            UpdateTextBlock(txtSetupVoltage, str);
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 210);
            UpdateTextBlock(txtSetupCapacity, string.Format("{0}㎏/h", uValue));
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 211);
            UpdateTextBlock(txtSetupDrainCount, string.Format("{0}{1}", uValue, Res2Str("count")));

            // In the delay registers 212 to 214, zero means the function is off and prints the
            // localized "unused" text. A raw 30 prints as 30 plus the seconds label.
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            if (uValue == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", uValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, str);
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (uValue == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", uValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, str);
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            if (uValue == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", uValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, str);
            // Humidifier type codes 0 to 4 match the list keys built in btnSetupHumidType_Click.
            // Code 4 uses the literal "HB" rather than a resource string.
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            switch (uValue)
            {
                case 0: str = Res2Str("unused"); break;
                case 1: str = Res2Str("electrode"); break;
                case 2: str = Res2Str("heat_type"); break;
                case 3: str = Res2Str("proportion"); break;
                case 4: str = "HB"; break;
                default: str = "unknown"; break;
            }
            UpdateTextBlock(txtSetupHumidType, str);
            // The current row appears only for code 1, the value labelled electrode. Every other
            // code, including unknown ones, collapses the row.
            ShowHumidCurrentInCurValuesPanel(uValue == 1);
            // Registers 216, 217 and 219 share one mapping: 0 is unused, 1 or 2 print as the
            // number plus the step label, 3 is proportional, and anything else is unknown.
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            switch (uValue)
            {
                case 0: str = Res2Str("unused"); break;
                case 1:
                case 2: str = string.Format("{0}{1}", uValue, Res2Str("step")); break;
                case 3: str = Res2Str("proportion"); break;
                default: str = "unknown"; break;
            }
            UpdateTextBlock(txtSetupCoolingStep, str);
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            switch (uValue)
            {
                case 0: str = Res2Str("unused"); break;
                case 1:
                case 2: str = string.Format("{0}{1}", uValue, Res2Str("step")); break;
                case 3: str = Res2Str("proportion"); break;
                default: str = "unknown"; break;
            }
            UpdateTextBlock(txtSetupDehumidStep, str);
            // Heating allows five steps, so codes 1 to 5 print as numbers and 6, not 3, means
            // proportional. A raw 3 here prints as "3" plus the step label.
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            switch (uValue)
            {
                case 0: str = Res2Str("unused"); break;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5: str = string.Format("{0}{1}", uValue, Res2Str("step")); break;
                case 6: str = Res2Str("proportion"); break;
                default: str = "unknown"; break;
            }
            UpdateTextBlock(txtSetupHeatingStep, str);
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            switch (uValue)
            {
                case 0: str = Res2Str("unused"); break;
                case 1:
                case 2: str = string.Format("{0}{1}", uValue, Res2Str("step")); break;
                case 3: str = Res2Str("proportion"); break;
                default: str = "unknown"; break;
            }
            UpdateTextBlock(txtSetupHumidStep, str);

            outputValue = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", outputValue * 0.1));
            outputValue = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", outputValue * 0.1));
            outputValue = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", outputValue * 0.1));
            outputValue = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", outputValue * 0.1));

            // Registers 225 to 233 are unsigned run-time counters printed as whole hours, so they
            // cover 0 to 65535.
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            UpdateTextBlock(txtHeater3AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 230);
            UpdateTextBlock(txtHeater4AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            UpdateTextBlock(txtHeater5AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            UpdateTextBlock(txtHumid1AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            UpdateTextBlock(txtHumid2AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));

            // The high-temperature alarm, register 234, is signed tenths like register 200: a raw
            // 450 shows "45.0℃".
            outputValue = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            UpdateTextBlock(txtSetupHighTemper, string.Format("{0:F1}℃", outputValue * 0.1));
            // Contact type: 0 prints N.O, 1 prints N.C, anything else prints unknown.
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            switch (uValue)
            {
                case 0: str = "N.O"; break;
                case 1: str = "N.C"; break;
                default: str = "unknown"; break;
            }
            UpdateTextBlock(txtSetupHaron, str);

            // From here on single bits are tested. So the byte position of register 236 is
            // fetched, and its two bytes are read directly as data[p] and data[p + 1].
            int p = Util.CalAddress.mGetConverterAddressPos(236);
            // The power image takes the data[p + 1] byte; imgPower_MouseUp later sends changes for
            // the same register with the same final argument 1.
            SetImagePowerButton(imgPower, data[p + 1], 1);
            // Bits 0x04, 0x08, 0x10 and 0x20 of data[p + 1] switch the cooling, heating, humidify
            // and dehumidify borders. For example, 0x14 lights cooling and humidify only.
            if ((data[p + 1] & 0x04) > 0)
                SetAirConState(bdCooing, true);
            else
                SetAirConState(bdCooing, false);
            if ((data[p + 1] & 0x08) > 0)
                SetAirConState(bdHeating, true);
            else
                SetAirConState(bdHeating, false);
            if ((data[p + 1] & 0x10) > 0)
                SetAirConState(bdHumid, true);
            else
                SetAirConState(bdHumid, false);
            if ((data[p + 1] & 0x20) > 0)
                SetAirConState(bdDeHumid, true);
            else
                SetAirConState(bdDeHumid, false);

            ///]Remote Stop Flickering
            if ((data[p] & 0x04) > 0)
            {
                // The guard leaves a running timer alone, so repeated updates with the bit still
                // set keep the blink going at its one-second rhythm.
                if (tFlickerRemoteStop.IsEnabled == false)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // Disabling the timer alone could leave the text visible from its last tick, so
                // the text is hidden explicitly as well.
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }
            ///]Haron Stop Flickering
            if ((data[p] & 0x08) > 0)
            {
                // Same pattern as the remote stop, driven by bit 0x08 of data[p] instead of 0x04.
                if (tFlickerHaronStop.IsEnabled == false)
                    tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                // Hides the Haron-stop text so a blink cut off mid-cycle does not leave it
                // showing.
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }

            // For register 237 only the byte at offset +1 is used. Bits 0x01 to 0x40 each drive
            // one warning LED, and bit 0x80 is not read.
            p = Util.CalAddress.mGetConverterAddressPos(237) + 1;
            SetLEDForWarning(data[p], 0x01, imgWarnHeater);
            SetLEDForWarning(data[p], 0x02, imgWarnCurrentSensor);
            SetLEDForWarning(data[p], 0x04, imgWarnDrainCheck);
            SetLEDForWarning(data[p], 0x08, imgWarnOverCurrent);
            SetLEDForWarning(data[p], 0x10, imgWarnWaterSupply);
            SetLEDForWarning(data[p], 0x20, imgWarnWaterLevelConnectCheck);
            SetLEDForWarning(data[p], 0x40, imgWarnWaterShortage);

            // Register 238 uses both bytes. Bits 0x01 to 0x40 of data[p + 1] drive seven warning
            // LEDs, and bit 0x02 of data[p] drives the high-temperature warning.
            p = Util.CalAddress.mGetConverterAddressPos(238);
            SetLEDForWarning(data[p + 1], 0x01, imgWarnAirBlower);
            SetLEDForWarning(data[p + 1], 0x02, imgWarnComp1);
            SetLEDForWarning(data[p + 1], 0x04, imgWarnComp2);
            SetLEDForWarning(data[p + 1], 0x08, imgWarnTemperSensor);
            SetLEDForWarning(data[p + 1], 0x10, imgWarnHumidSensor);
            SetLEDForWarning(data[p + 1], 0x20, imgWarnHumidifier);
            SetLEDForWarning(data[p + 1], 0x40, imgWarnWaterLeak);
            SetLEDForWarning(data[p], 0x02, imgWarnHighTemper);

            // Registers 242 to 245 are unsigned percentages printed unscaled: a raw 75 shows as
            // "75%".
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 242);
            UpdateTextBlock(txtCoolingProp, string.Format("{0}%", uValue));
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 243);
            UpdateTextBlock(txtHeatingProp, string.Format("{0}%", uValue));
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            UpdateTextBlock(txtHumiProp, string.Format("{0}%", uValue));
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);
            UpdateTextBlock(txtDehumiProp, string.Format("{0}%", uValue));

            ///< 가습 전류값
            outputValue = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            // Humidifier current from register 246 is in tenths of an ampere, so a raw 123 shows
            // "12.3A". The row holding it is visible only when humidifier type code 1 was read
            // above.
            UpdateTextBlock(curHumidCurrent, string.Format("{0:F1}A", (outputValue * 0.1)));
            #endregion

            #region Output
            // p now points at the second byte of output register 254. Each of its eight bits
            // lights one output LED, and combinations of the bits drive the named animations
            // below.
            p = Util.CalAddress.mGetConverterAddressPos(254) + 1;
            SetLEDForSystem(data[p], 0x01, imgOutputAirBlower);
            SetLEDForSystem(data[p], 0x02, imgOutputSol1);
            SetLEDForSystem(data[p], 0x04, imgOutputComp1);
            SetLEDForSystem(data[p], 0x08, imgOutputSol2);
            SetLEDForSystem(data[p], 0x10, imgOutputComp2);
            SetLEDForSystem(data[p], 0x20, imgOutputHeater1);
            SetLEDForSystem(data[p], 0x40, imgOutputHeater2);
            SetLEDForSystem(data[p], 0x80, imgOutputHeater3);

            // The blower bit 0x01 drives three animations together, so the air intake and exhaust
            // move only while the blower output is on.
            if ((data[p] & 0x01) > 0)
            {
                UpdateAnimation(ani, "AirBlower", true);
                UpdateAnimation(ani, "AirExhaust", true);
                UpdateAnimation(ani, "AirIntake", true);
            }
            else
            {
                UpdateAnimation(ani, "AirBlower", false);
                UpdateAnimation(ani, "AirExhaust", false);
                UpdateAnimation(ani, "AirIntake", false);
            }

            // The evaporator animates when any of bits 0x02 to 0x10 is set. With data[p] = 0x08,
            // Evaporator, Cycle2Pipe and Cycle2SolenoidValve turn on, while Cycle1Pipe and both
            // compressor groups stay off.
            if ((data[p] & 0x02) > 0 || (data[p] & 0x04) > 0 || (data[p] & 0x08) > 0 || (data[p] & 0x10) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Each cycle's pipe runs when either its solenoid bit or its compressor bit is set:
            // 0x02 or 0x04 for cycle 1, and 0x08 or 0x10 for cycle 2.
            if ((data[p] & 0x02) > 0 || (data[p] & 0x04) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);
            if ((data[p] & 0x08) > 0 || (data[p] & 0x10) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);

            // Each solenoid valve animation follows only its own bit, 0x02 for cycle 1 and 0x08
            // for cycle 2.
            if ((data[p] & 0x02) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            if ((data[p] & 0x08) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);

            // A compressor bit, 0x04 for cycle 1 or 0x10 for cycle 2, also runs that cycle's
            // condenser and condenser-fan animations.
            if ((data[p] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Cycle1Compressor", true);
                UpdateAnimation(ani, "Cycle1Condensor", true);
                UpdateAnimation(ani, "Cycle1CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle1Compressor", false);
                UpdateAnimation(ani, "Cycle1Condensor", false);
                UpdateAnimation(ani, "Cycle1CondFan", false);
            }
            if ((data[p] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Cycle2Compressor", true);
                UpdateAnimation(ani, "Cycle2Condensor", true);
                UpdateAnimation(ani, "Cycle2CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle2Compressor", false);
                UpdateAnimation(ani, "Cycle2Condensor", false);
                UpdateAnimation(ani, "Cycle2CondFan", false);
            }

            // h is the second byte of register 255, the second output byte. p still refers to
            // register 254 and is used again in the heater test below.
            int h = Util.CalAddress.mGetConverterAddressPos(255) + 1;
            SetLEDForSystem(data[h], 0x01, imgOutputHeater4);
            SetLEDForSystem(data[h], 0x02, imgOutputHeater5);
            SetLEDForSystem(data[h], 0x04, imgOutputHumid1);
            SetLEDForSystem(data[h], 0x08, imgOutputHumid2);
            SetLEDForSystem(data[h], 0x10, imgOutputWaterSupply);
            SetLEDForSystem(data[h], 0x20, imgOutputDrain);
            SetLEDForSystem(data[h], 0x40, imgOutputAlarm);

            // Stream animates when either humidifier output bit, 0x04 or 0x08, is set.
            if ((data[h] & 0x04) > 0 || (data[h] & 0x08) > 0)
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);

            // The heater combines five outputs across both bytes: bits 0x20, 0x40 and 0x80 of
            // data[p], and 0x01 and 0x02 of data[h]. With data[p] = 0 and data[h] = 0x02 it still
            // runs.
            if ((data[p] & 0x20) > 0 || (data[p] & 0x40) > 0 || (data[p] & 0x80) > 0 || (data[h] & 0x01) > 0 || (data[h] & 0x02) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            // The current temperature and humidity, registers 258 and 259, are signed tenths: a
            // raw 512 shows "51.2%".
            outputValue = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", (outputValue * 0.1)));
            outputValue = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            UpdateTextBlock(curHumid, string.Format("{0:F1}%", (outputValue * 0.1)));

            // Register 262 is a plain on/off code: 0 is unused, 1 is used, and any other value is
            // unknown.
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            switch (uValue)
            {
                case 0: str = Res2Str("unused"); break;
                case 1: str = Res2Str("used"); break;
                default: str = "unknown"; break;
            }
            UpdateTextBlock(txtSetupCoolingHumid, str);
            // Register 263 treats 0 as unused; any other value is signed tenths, so a raw 25 shows
            // "2.5℃".
            outputValue = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            if (outputValue == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}℃", outputValue * 0.1);
            UpdateTextBlock(txtSetupDehumidTemper, str);
            // Register 264 is read signed and printed unscaled, e.g. 30 shows as 30 followed by
            // the seconds label.
            outputValue = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            str = string.Format("{0}{1}", outputValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupHBT, str);
            #endregion
        }
        #endregion

        #region about Event Procedure

        #region Power & Set!
        /// <summary>
        /// The power toggle needs controller.recent_data for the current power word, so with no
        /// controller it shows an error box and sends nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Index 36 is register 236 minus 200, the same word whose data[p + 1] byte UpdateUI
            // passes to SetImagePowerButton.
            SetupChangePowerValue(236, (ushort)controller.recent_data[36], 1);
        }

        /// <summary>
        /// Numeric handlers pass the title, the shown text, the unit, the register address, a
        /// factor, the range text and the numeric limits. The factor 10 matches the tenths scaling
        /// UpdateUI uses for register 200.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("-40.0~70.0", "℃");
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, rangeDesc, -40, 70);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("0.1~99.9", "%");
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 201, 10, rangeDesc, 0.1, 99.9);
        }

        /// <summary>
        /// Whole-number registers, such as the second values 202 to 204, pass the factor 1 because
        /// UpdateUI prints them unscaled.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("1~255", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 202, 1, rangeDesc, 1, 255);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("1~255", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 203, 1, rangeDesc, 1, 255);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("0~250", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("alarm_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 204, 1, rangeDesc, 0, 250);
        }

        /// <summary>
        /// The correction offsets allow -9.9 to 9.9 with factor 10, matching the sbyte reads of
        /// registers 206 to 208 in tenths.
        /// </summary>
        private void btnSetupTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("-9.9~9.9", "℃");
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCorrection.Text, "℃", 206, 10, rangeDesc, -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("-9.9~9.9", "%");
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 207, 10, rangeDesc, -9.9, 9.9);
        }

        private void btnSetupAmperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("-9.9~9.9", "A");
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSetupAmperCorrection.Text, "A", 208, 10, rangeDesc, -9.9, 9.9);
        }

        /// <summary>
        /// List handlers build key/label pairs whose keys are the codes UpdateUI maps to text.
        /// </summary>
        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "220V");
            items.Add(1, "380V");
            items.Add(2, "440V");
            items.Add(3, "460V");
            items.Add(4, "480V");

            // The raw current value comes from recent_data at the register address minus 200, here
            // index 9 for register 209.
            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[9], 209, true, items);
        }

        /// <summary>
        /// Capacity is limited to 2 to 45 in whole units, the factor 1 matching the unscaled read
        /// of register 210.
        /// </summary>
        private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("2~45", "㎏/h");
            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupCapacity.Text, "㎏/h", 210, 1, rangeDesc, 2, 45);
        }

        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("7~15", Res2Str("count"));
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), 211, 1, rangeDesc, 7, 15);
        }

        /// <summary>
        /// For optional delays, the extra arguments offer 0 as a single special value labelled
        /// unused. The last argument is true when recent_data[12], register 212, holds 0, the case
        /// UpdateUI prints as unused.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 212, 1, rangeDesc, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[12] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 213, 1, rangeDesc, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 214, 1, rangeDesc, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[14] == 0);
        }

        /// <summary>
        /// Keys 0 to 4 mirror the type switch in UpdateUI. Picking key 1 makes the
        /// humidifier-current row appear after the next data update.
        /// </summary>
        private void btnSetupHumidType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("electrode"));
            items.Add(2, Res2Str("heat_type"));
            items.Add(3, Res2Str("proportion"));
            items.Add(4, "HB");
            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[15], 215, true, items);
        }

        /// <summary>
        /// The labels here use the step1 and step2 resource strings, while UpdateUI builds the same
        /// entries from the number plus the step label.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[16], 216, true, items);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[17], 217, true, items);
        }

        /// <summary>
        /// Seven entries, keys 0 to 6, match the wider heating-step mapping in which 6 means
        /// proportional.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("step5"));
            items.Add(6, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[18], 218, true, items);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[19], 219, true, items);
        }

        /// <summary>
        /// Deviation registers 220 to 223 are edited with factor 10 because UpdateUI shows them in
        /// tenths.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("1.0~20.0", "℃");
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 220, 10, rangeDesc, 0.1, 20);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("1.0~20.0", "℃");
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 221, 10, rangeDesc, 0.1, 20);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("1.0~20.0", "%");
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 222, 10, rangeDesc, 1, 20);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("1.0~20.0", "%");
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 223, 10, rangeDesc, 1, 20);
        }

        /// <summary>
        /// The high-temperature alarm, register 234, takes -45 to 99.9 with factor 10, the same
        /// tenths scaling used for display.
        /// </summary>
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("-45.0~99.9", "℃");
            SetupControllerValue(Res2Str("alarm_high_temper"), txtSetupHighTemper.Text, "℃", 234, 10, rangeDesc, -45, 99.9);
        }

        /// <summary>
        /// Keys 0 and 1 match the N.O / N.C switch on register 235, whose current value sits at
        /// index 35.
        /// </summary>
        private void btnSetupHaron_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "N.O");
            items.Add(1, "N.C");
            SetupControllerListValue(Res2Str("halon_cp"), controller.recent_data[35], 235, true, items);
        }

        /// <summary>
        /// Register 262 is offered as unused or used, with its current raw value at index 62.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[62], 262, true, items);
        }

        /// <summary>
        /// Register 263 uses the optional-value form with tenths scaling. The last argument is true
        /// when index 63 currently holds 0, the value displayed as unused.
        /// </summary>
        private void btnSetupDehumidTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("0.0~10.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_high_temper"), txtSetupDehumidTemper.Text, "℃", 263, 10, rangeDesc, 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        /// <summary>
        /// This handler uses the overload that takes the clicked sender in place of a title and
        /// current text.
        /// </summary>
        private void btnSetupHBT_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc = Range2Str("1~255", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 264, 1, rangeDesc, 1, 255);
        }
        #endregion
        
        #endregion

        #region about Update Animation Control
        private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Always queues the style change on the border's dispatcher with BeginInvoke, even when
        /// already on the UI thread. The new style therefore takes effect after the current
        /// dispatcher work finishes.
        /// </summary>
        private void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), bd, bAirContate);
        }
        /// <summary>
        /// true applies AirConOnStyle and false applies AirConOffStyle, both loaded once in Init.
        /// </summary>
        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate)
                bd.Style = AirConOnStyle;
            else
                bd.Style = AirConOffStyle;
        }
        #endregion

        #region about Timer
        /// <summary>
        /// Each tick flips the visibility, so while the timer is enabled the text is visible for
        /// one second and hidden for the next.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }
        /// <summary>
        /// Same toggle for the Haron-stop text, driven by its own timer so the two can blink
        /// independently.
        /// </summary>
        private void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            if (txtHaronStop.Visibility == Visibility.Visible)
                ShowControl(txtHaronStop, false);
            else
                ShowControl(txtHaronStop, true);
        }
        #endregion

        #region about UI Initialize
        /// <summary>
        /// Returns the view to a blank state: animations stopped, borders off, texts emptied and
        /// LEDs off.
        /// </summary>
        public override void InitializeUI()
        {
            // Stopping the animations first keeps nothing moving while the values are cleared.
            RunAnimation(ani, false);
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");

            // Each output LED is given a zero value and a zero mask so that it ends in its off
            // state.
            SetLEDForSystem(0, 0x00, imgOutputComp1);
            SetLEDForSystem(0, 0x00, imgOutputSol1);
            SetLEDForSystem(0, 0x00, imgOutputComp2);
            SetLEDForSystem(0, 0x00, imgOutputSol2);
            SetLEDForSystem(0, 0x00, imgOutputHeater1);
            SetLEDForSystem(0, 0x00, imgOutputHeater2);
            SetLEDForSystem(0, 0x00, imgOutputHeater3);
            SetLEDForSystem(0, 0x00, imgOutputHeater4);
            SetLEDForSystem(0, 0x00, imgOutputHeater5);
            SetLEDForSystem(0, 0x00, imgOutputAirBlower);
            SetLEDForSystem(0, 0x00, imgOutputHumid1);
            SetLEDForSystem(0, 0x00, imgOutputHumid2);
            SetLEDForSystem(0, 0x00, imgOutputWaterSupply);
            SetLEDForSystem(0, 0x00, imgOutputDrain);
            SetLEDForSystem(0, 0x00, imgOutputAlarm);

            // Clears the accumulated-time texts, which UpdateUI fills from registers 225 to 233.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupTemperCorrection, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupAmperCorrection, "");
            UpdateTextBlock(txtSetupVoltage, "");
            UpdateTextBlock(txtSetupCapacity, "");
            UpdateTextBlock(txtSetupDrainCount, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupHumidType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");

            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");

            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");

            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupHaron, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");
            UpdateTextBlock(txtSetupDehumidTemper, "");

            // The warning LEDs are reset through SetLEDForSystem with the same zero arguments used
            // for the output LEDs.
            SetLEDForSystem(0, 0x00, imgWarnHeater);
            SetLEDForSystem(0, 0x00, imgWarnCurrentSensor);
            SetLEDForSystem(0, 0x00, imgWarnDrainCheck);
            SetLEDForSystem(0, 0x00, imgWarnOverCurrent);
            SetLEDForSystem(0, 0x00, imgWarnWaterSupply);
            SetLEDForSystem(0, 0x00, imgWarnWaterLevelConnectCheck);
            SetLEDForSystem(0, 0x00, imgWarnWaterShortage);
            SetLEDForSystem(0, 0x00, imgWarnAirBlower);
            SetLEDForSystem(0, 0x00, imgWarnComp1);
            SetLEDForSystem(0, 0x00, imgWarnComp2);
            SetLEDForSystem(0, 0x00, imgWarnTemperSensor);
            SetLEDForSystem(0, 0x00, imgWarnHumidSensor);
            SetLEDForSystem(0, 0x00, imgWarnHumidifier);
            SetLEDForSystem(0, 0x00, imgWarnWaterLeak);
            SetLEDForSystem(0, 0x00, imgWarnHighTemper);

            UpdateTextBlock(txtCoolingProp, "");
            UpdateTextBlock(txtHeatingProp, "");
            UpdateTextBlock(txtHumiProp, "");
            UpdateTextBlock(txtDehumiProp, "");

            // The power image is reset with a zero state and a zero final argument, unlike the 1
            // that UpdateUI passes.
            SetImagePowerButton(imgPower, 0x00, 0x00);
        }
        #endregion
    }
}
