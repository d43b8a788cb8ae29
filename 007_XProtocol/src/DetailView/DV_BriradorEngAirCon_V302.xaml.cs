/*
 * Shows and edits the state of one air-conditioning controller in a WPF detail view built on
 * BaseDetailView. UpdateUI takes a raw register block and reads each value by register address
 * through Util.CalAddress. It scales most values by 0.1 and writes them to text blocks, LED
 * images, grid row heights, border styles and named animations. The setup button handlers write a
 * single register back through the base class's setup dialogs, using the same address that
 * UpdateUI reads. A one-second DispatcherTimer, started and stopped from UpdateUI, blinks the
 * remote-stop text, and InitializeUI returns the display elements to a blank state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media.Animation;

using Common;
using Facilities;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_BriradorEngAirCon_V302 : BaseDetailView
    {
        /// <summary>
        /// Blinks txtRemoteStop once per second while the remote-stop flag read at address 271 is
        /// set. UpdateUI is the only place that starts it and the place that stops it during
        /// updates, and the Unloaded handler stops it when the view leaves the tree.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop;

        /// <summary>
        /// Border style for a mode whose bit is set, looked up once in Init from the view's
        /// resources. Because Init uses an as cast, this field stays null if the key is missing or
        /// holds something other than a Style.
        /// </summary>
        private Style AirConOnStyle = null;
        /// <summary>
        /// Counterpart used when the mode bit is clear; it has the same lookup and the same null
        /// rule as the ON style.
        /// </summary>
        private Style AirConOffStyle = null;

        /// <summary>
        /// Does not assign controller. imgPower_MouseUp checks for null and shows an error in that
        /// case, while the setup list handlers read controller.recent_data directly.
        /// </summary>
        public DV_BriradorEngAirCon_V302()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// InitializeComponent must run first because it creates txtDetailController. The
        /// controller is stored before Init so the power and setup handlers have a target, and its
        /// Name is shown in the header.
        /// </summary>
        public DV_BriradorEngAirCon_V302(Common.Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, ctrl.Name);
            Init();
        }

        /// <summary>
        /// Called by both constructors after InitializeComponent. That order matters because the
        /// XAML-declared entries in this.Resources, including the two AirCon styles, exist only
        /// after InitializeComponent has run.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            // One second per tick, so a full visible-then-hidden blink of txtRemoteStop takes two
            // ticks, or two seconds.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stops the blinking once the view is unloaded. Nothing restarts the timer on load;
            // only the next UpdateUI that sees the remote-stop flag set turns it back on.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;
        }

        /// <summary>
        /// Shows a sensor row at a fixed 45-pixel height, or collapses it to 0 pixels so the row
        /// takes no space. RowDefinition is a DispatcherObject, so CheckAccess tells whether the
        /// caller is on the thread that owns it.
        /// </summary>
        private void ShowGrid(RowDefinition control, bool b)
        {
            if (control.CheckAccess())
            {
                if (b)
                    control.Height = new GridLength(45);
                else
                    control.Height = new GridLength(0);
            }
            else
            {
                // From any other thread the method queues itself with the same arguments and
                // returns at once. The height therefore changes later, when the dispatcher runs
                // the queued call.
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), new object[] { control, b });
            }
        }

        /// <summary>
        /// Signature matches ShowGrid so BeginInvoke can queue it with an object array holding the
        /// row and the flag.
        /// </summary>
        private delegate void ShowGridDelegate(RowDefinition control, bool b);

        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);

        /// <summary>
        /// Turns one register block into display state. A null or empty array returns before any
        /// control is touched, so the previous values stay on screen. Addresses go to
        /// Util.CalAddress either through the typed readers or through mGetConverterAddressPos,
        /// after which single bytes are tested with bit masks.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            {
                // Signed tenths with one decimal place: a raw 235 shows "23.5℃" and a raw -52
                // shows "-5.2℃". Every Int16 read in this method that is multiplied by 0.1 follows
                // this scheme.
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
                UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", temp * 0.1));
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
                UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", temp * 0.1));
            }
            {
                // Unsigned whole seconds with no scaling, followed by the localized "sec" suffix;
                // a raw 30 shows as 30 plus that suffix. Addresses 203, 204 and 212 to 214 use the
                // same format.
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
                UpdateTextBlock(txtSetupPowerCutReturn, string.Format("{0}{1}", temp, Res2Str("sec")));
            }
            {
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
                UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", temp, Res2Str("sec")));
            }
            {
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
                UpdateTextBlock(txtSetupCompAlarm, string.Format("{0}{1}", temp, Res2Str("sec")));
            }
            {
                // Correction values come through the sbyte helper and are then shown in tenths, so
                // a result of -12 reads "-1.2℃". btnSetupTemperCorrection_Click edits this address
                // within ±9.9 using factor 10.
                sbyte temp = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 206);
                UpdateTextBlock(txtSetupTemperCorrection, string.Format("{0:F1}℃", temp * 0.1));
            }
            {
                sbyte temp = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 207);
                UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", temp * 0.1));
            }
            {
                sbyte temp = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 208);
                UpdateTextBlock(txtSetupAmperCorrection, string.Format("{0:F1}A", temp * 0.1));
            }
            {
                // Codes 0, 1 and 2 match the list that btnSetupVoltage_Click offers. Any other
                // code shows the literal "unknown", which is not passed through Res2Str.
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 209);
                string str = "";
                switch (temp)
                {
                    case 0: str = "220V"; break;
                    case 1: str = "380V"; break;
                    case 2: str = "440V"; break;
                    default: str = "unknown"; break;
                }
                UpdateTextBlock(txtSetupVoltage, str);
            }
            {
                // Capacity is a whole number shown in kg/h with no scaling; btnSetupCapacity_Click
                // limits it to 2 to 45.
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 210);
                UpdateTextBlock(txtSetupCapacity, string.Format("{0}㎏/h", temp));
            }
            {
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 211);
                // The drain count is a whole number with the localized "count" suffix; its setup
                // range is 7 to 15.
                UpdateTextBlock(txtSetupDrainCount, string.Format("{0}{1}", temp, Res2Str("count")));
            }
            {
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
                string str = string.Format("{0}{1}", temp, Res2Str("sec"));
                UpdateTextBlock(txtSetupCompDelay, str);
            }
            {
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
                string str = string.Format("{0}{1}", temp, Res2Str("sec"));
                UpdateTextBlock(txtSetupHeatingDelay, str);
            }
            {
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
                string str = string.Format("{0}{1}", temp, Res2Str("sec"));
                UpdateTextBlock(txtSetupPumpDown, str);
            }
            {
                // Humidifier type codes are the same as in btnSetupHumidType_Click, and 0 means
                // unused. Unknown codes again show an untranslated "unknown".
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
                string str;
                switch (temp)
                {
                    case 0: str = Res2Str("unused"); break;
                    case 1: str = Res2Str("electrode"); break;
                    case 2: str = Res2Str("heat_type"); break;
                    default: str = "unknown"; break;
                }
                UpdateTextBlock(txtSetupHumidType, str);
            }
            {
                // Codes 1 and 2 show the number followed by the localized "step" suffix, so code 2
                // shows "2" plus that suffix, and code 3 means proportional. The list in
                // btnSetupCoolingStep_Click uses the same codes but labels them step1 and step2.
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
                string str;
                switch (temp)
                {
                    case 0: str = Res2Str("unused"); break;
                    case 1: str = string.Format("{0}{1}", temp, Res2Str("step")); break;
                    case 2: str = string.Format("{0}{1}", temp, Res2Str("step")); break;
                    case 3: str = Res2Str("proportion"); break;
                    default: str = "unknown"; break;
                }
                UpdateTextBlock(txtSetupCoolingStep, str);
            }
            {
                // Dehumidify has only codes 0 to 2, with no proportional option.
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
                string str;
                switch (temp)
                {
                    case 0: str = Res2Str("unused"); break;
                    case 1: str = string.Format("{0}{1}", temp, Res2Str("step")); break;
                    case 2: str = string.Format("{0}{1}", temp, Res2Str("step")); break;
                    default: str = "unknown"; break;
                }
                UpdateTextBlock(txtSetupDehumidStep, str);
            }
            {
                // Heating takes codes 1 to 5 as step counts and 6 as proportional. These match the
                // seven entries built in btnSetupHeatingStep_Click.
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
                string str;
                switch (temp)
                {
                    case 0: str = Res2Str("unused"); break;
                    case 1: str = string.Format("{0}{1}", temp, Res2Str("step")); break;
                    case 2: str = string.Format("{0}{1}", temp, Res2Str("step")); break;
                    case 3: str = string.Format("{0}{1}", temp, Res2Str("step")); break;
                    case 4: str = string.Format("{0}{1}", temp, Res2Str("step")); break;
                    case 5: str = string.Format("{0}{1}", temp, Res2Str("step")); break;
                    case 6: str = Res2Str("proportion"); break;
                    default: str = "unknown"; break;
                }
                UpdateTextBlock(txtSetupHeatingStep, str);
            }
            {
                // Humidify steps follow the same three-code scheme as dehumidify.
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
                string str;
                switch (temp)
                {
                    case 0: str = Res2Str("unused"); break;
                    case 1: str = string.Format("{0}{1}", temp, Res2Str("step")); break;
                    case 2: str = string.Format("{0}{1}", temp, Res2Str("step")); break;
                    default: str = "unknown"; break;
                }
                UpdateTextBlock(txtSetupHumidStep, str);
            }
            {
                // Deviations are signed tenths. The setup handlers for addresses 220 to 223 pass
                // 10 as the factor, which is the inverse of the 0.1 applied here.
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
                UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", temp * 0.1));
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
                UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", temp * 0.1));
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
                UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", temp * 0.1));
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
                UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", temp * 0.1));
            }
            { 
                // Accumulated running hours for compressors, heaters and humidifiers, at addresses
                // 225 to 233, are unsigned whole numbers. No handler in this view writes these
                // addresses, so here they are display-only.
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
                UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", temp, Res2Str("hours")));
            }
            { 
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
                UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", temp, Res2Str("hours")));
            }
            { 
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
                UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", temp, Res2Str("hours")));
            }
            { 
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
                UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", temp, Res2Str("hours")));
            }
            { 
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
                UpdateTextBlock(txtHeater3AccumTime, string.Format("{0}{1}", temp, Res2Str("hours")));
            }
            { 
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 230);
                UpdateTextBlock(txtHeater4AccumTime, string.Format("{0}{1}", temp, Res2Str("hours")));
            }
            { 
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
                UpdateTextBlock(txtHeater5AccumTime, string.Format("{0}{1}", temp, Res2Str("hours")));
            }
            { 
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
                UpdateTextBlock(txtHumid1AccumTime, string.Format("{0}{1}", temp, Res2Str("hours")));
            }
            { 
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
                UpdateTextBlock(txtHumid2AccumTime, string.Format("{0}{1}", temp, Res2Str("hours")));
            }
            { 
                // The high-temperature alarm threshold is in signed tenths;
                // btnSetupHighTemper_Click edits it within -45.0 to 99.9.
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
                UpdateTextBlock(txtSetupHighTemper, string.Format("{0:F1}℃", temp * 0.1));
            }
            {
                // A zero here collapses both rows of sensor 1 and shows "unused". Any non-zero
                // value, not only 1, shows the rows at 45 pixels and "used". The next three blocks
                // repeat this rule for sensors 2 to 4 at addresses 236 to 238.
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
                if (temp == 0)
                {
                    ShowGrid(Sensor1TempPanel, false);
                    ShowGrid(Sensor1HumiPanel, false);
                    UpdateTextBlock(txtSetupSensor1use, Res2Str("unused"));
                }
                else
                {
                    ShowGrid(Sensor1TempPanel, true);
                    ShowGrid(Sensor1HumiPanel, true);
                    UpdateTextBlock(txtSetupSensor1use, Res2Str("used"));
                }
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
                if (temp == 0)
                {
                    ShowGrid(Sensor2TempPanel, false);
                    ShowGrid(Sensor2HumiPanel, false);
                    UpdateTextBlock(txtSetupSensor2use, Res2Str("unused"));
                }
                else
                {
                    ShowGrid(Sensor2TempPanel, true);
                    ShowGrid(Sensor2HumiPanel, true);
                    UpdateTextBlock(txtSetupSensor2use, Res2Str("used"));
                }
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
                if (temp == 0)
                {
                    ShowGrid(Sensor3TempPanel, false);
                    ShowGrid(Sensor3HumiPanel, false);
                    UpdateTextBlock(txtSetupSensor3use, Res2Str("unused"));
                }
                else
                {
                    ShowGrid(Sensor3TempPanel, true);
                    ShowGrid(Sensor3HumiPanel, true);
                    UpdateTextBlock(txtSetupSensor3use, Res2Str("used"));
                }
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
                if (temp == 0)
                {
                    ShowGrid(Sensor4TempPanel, false);
                    ShowGrid(Sensor4HumiPanel, false);
                    UpdateTextBlock(txtSetupSensor4use, Res2Str("unused"));
                }
                else
                {
                    ShowGrid(Sensor4TempPanel, true);
                    ShowGrid(Sensor4HumiPanel, true);
                    UpdateTextBlock(txtSetupSensor4use, Res2Str("used"));
                }
            }
            {
                // Per-sensor temperature calibration is at addresses 239 to 242 and humidity
                // calibration at 243 to 246, all in signed tenths. These are updated even while a
                // sensor's rows are collapsed.
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
                UpdateTextBlock(txtSetupSensor1Tempecal, string.Format("{0:F1}℃", temp * 0.1));
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 240);
                UpdateTextBlock(txtSetupSensor2Tempecal, string.Format("{0:F1}℃", temp * 0.1));
            }
            { 
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
                UpdateTextBlock(txtSetupSensor3Tempecal, string.Format("{0:F1}℃", temp * 0.1));
            }
            { 
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 242);
                UpdateTextBlock(txtSetupSensor4Tempecal, string.Format("{0:F1}℃", temp * 0.1));
            }
            { 
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 243);
                UpdateTextBlock(txtSetupSensor1Humical, string.Format("{0:F1}%", temp * 0.1));
            }
            { 
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 244);
                UpdateTextBlock(txtSetupSensor2Humical, string.Format("{0:F1}%", temp * 0.1));
            }
            { 
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 245);
                UpdateTextBlock(txtSetupSensor3Humical, string.Format("{0:F1}%", temp * 0.1));
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
                UpdateTextBlock(txtSetupSensor4Humical, string.Format("{0:F1}%", temp * 0.1));
            }
            //EEPROM Command Addr:0xF8(248)
            {
                // mGetConverterAddressPos gives the array position for address 248, and the flags
                // are tested on the byte at nPos + 1. SetImagePowerButton gets the whole byte with
                // mask 1. Bits 0x04, 0x08, 0x10 and 0x20 select the cooling, heating, humidify and
                // dehumidify borders. For example, a byte of 0x0D has bits 0x01, 0x04 and 0x08
                // set, so the power image gets its bit, cooling and heating take the ON style, and
                // the other two take the OFF style.
                int nPos = Util.CalAddress.mGetConverterAddressPos(248);
                SetImagePowerButton(imgPower, (byte)data[nPos + 1], 1);

                if ((data[nPos + 1] & 0x04) > 0) SetAirConState(bdCooing, true);
                else SetAirConState(bdCooing, false);
                if ((data[nPos + 1] & 0x08) > 0) SetAirConState(bdHeating, true);
                else SetAirConState(bdHeating, false);
                if ((data[nPos + 1] & 0x10) > 0) SetAirConState(bdHumid, true);
                else SetAirConState(bdHumid, false);
                if ((data[nPos + 1] & 0x20) > 0) SetAirConState(bdDeHumid, true);
                else SetAirConState(bdDeHumid, false);
            }

            {
                // Bit 0x01 of the byte at nPos + 1 for address 271 is the remote-stop flag. While
                // it is set, the timer is started only if it is stopped, so repeated updates leave
                // a running blink alone. When it clears, the timer stops and the text is hidden,
                // so the blink cannot freeze in the visible state.
                int nPos = Util.CalAddress.mGetConverterAddressPos(271);
                if ((data[nPos + 1] & 0x01) > 0)
                {
                    if (tFlickerRemoteStop.IsEnabled == false)
                        tFlickerRemoteStop.IsEnabled = true;
                }
                else
                {
                    tFlickerRemoteStop.IsEnabled = false;
                    ShowControl(txtRemoteStop, false);
                }
                    
            }

            // Warning NormalBitList 는 BitList 2가지
            {
                // Warnings span two addresses. For 249, the byte at nPos + 1 carries eight flags,
                // and the byte at nPos carries sensor 3 and sensor 4 in bits 0x01 and 0x02. Each
                // call passes the whole byte and one single-bit mask, so each LED depends on its
                // own bit only.
                int nPos = Util.CalAddress.mGetConverterAddressPos(249);

                SetLEDForWarning((byte)data[nPos + 1], 0x01, imgWarnHeaters);
                SetLEDForWarning((byte)data[nPos + 1], 0x02, imgWarnCurrentSensor);
                SetLEDForWarning((byte)data[nPos + 1], 0x04, imgWarnDrainCheck3);
                SetLEDForWarning((byte)data[nPos + 1], 0x08, imgWarnOverCurrent);
                SetLEDForWarning((byte)data[nPos + 1], 0x10, imgWarnWaterSupply);
                SetLEDForWarning((byte)data[nPos + 1], 0x20, imgWarnWaterLevelConnectCheck);
                SetLEDForWarning((byte)data[nPos + 1], 0x40, imgWarnSensor1);
                SetLEDForWarning((byte)data[nPos + 1], 0x80, imgWarnSensor2);
                SetLEDForWarning((byte)data[nPos], 0x01, imgWarnSensor3);
                SetLEDForWarning((byte)data[nPos], 0x02, imgWarnSensor4);

                // nPos is reused for address 250. Here seven bits of the byte at nPos + 1 are
                // read, and only bit 0x02 of the byte at nPos is read, for high temperature.
                nPos = Util.CalAddress.mGetConverterAddressPos(250);

                SetLEDForWarning((byte)data[nPos + 1], 0x01, imgWarnAirBlower);
                SetLEDForWarning((byte)data[nPos + 1], 0x02, imgWarnComp1);
                SetLEDForWarning((byte)data[nPos + 1], 0x04, imgWarnComp2);
                SetLEDForWarning((byte)data[nPos + 1], 0x08, imgWarnTempSensor);
                SetLEDForWarning((byte)data[nPos + 1], 0x10, imgWarnHumiSensor);
                SetLEDForWarning((byte)data[nPos + 1], 0x20, imgWarnHumidifier);
                SetLEDForWarning((byte)data[nPos + 1], 0x40, imgWarnWaterLeak);
                SetLEDForWarning((byte)data[nPos], 0x02, imgWarnHighTemp);
            }

            {
                // Proportional outputs at addresses 254 to 256 are whole percentages with no
                // scaling, so a raw 75 shows "75%".
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 254);
                UpdateTextBlock(txtCoolingProp, string.Format("{0}%", temp));
            }
            {
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 255);
                UpdateTextBlock(txtHeatingProp, string.Format("{0}%", temp));
            }
            {
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 256);
                UpdateTextBlock(txtHumiProp, string.Format("{0}%", temp));
            }
            {
                // Humidifier current is in signed tenths of an ampere, so a raw 53 shows "5.3A".
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
                UpdateTextBlock(txtHumidifiercurrent, string.Format("{0:F1}A", temp * 0.1));
            }

            {
                // The output word at address 268 drives one LED per bit and then the named
                // animations in ani. For example, a byte of 0x05 has the blower bit 0x01 and the
                // compressor 1 bit 0x04 set. That starts AirBlower, AirExhaust and AirIntake,
                // starts Evaporator and Cycle1Pipe because 0x04 is among their bits, and starts
                // the three Cycle1 compressor animations. Both solenoid valves and all of cycle 2
                // stay stopped.
                int nPos = Util.CalAddress.mGetConverterAddressPos(268);

                SetLEDForSystem(data[nPos + 1], 0x01, imgOutputAirBlower);
                SetLEDForSystem(data[nPos + 1], 0x02, imgOutputSol1);
                SetLEDForSystem(data[nPos + 1], 0x04, imgOutputComp1);
                SetLEDForSystem(data[nPos + 1], 0x08, imgOutputSol2);
                SetLEDForSystem(data[nPos + 1], 0x10, imgOutputComp2);
                SetLEDForSystem(data[nPos + 1], 0x20, imgOutputHeater1);
                SetLEDForSystem(data[nPos + 1], 0x40, imgOutputHeater2);
                SetLEDForSystem(data[nPos + 1], 0x80, imgOutputHeater3);

                // The blower bit alone controls the three air-flow animations, which always start
                // and stop together.
                if ((data[nPos + 1] & 0x01) > 0)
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

                // The evaporator runs when any one of the four cycle bits, 0x02 to 0x10, is set.
                // It stops only when all four are clear.
                if ((data[nPos + 1] & 0x02) > 0 || (data[nPos + 1] & 0x04) > 0 || (data[nPos + 1] & 0x08) > 0 || (data[nPos + 1] & 0x10) > 0)
                    UpdateAnimation(ani, "Evaporator", true);
                else
                    UpdateAnimation(ani, "Evaporator", false);

                // Each cycle pipe runs while its solenoid bit or its compressor bit is set: 0x02
                // or 0x04 for cycle 1, and 0x08 or 0x10 for cycle 2.
                if ((data[nPos + 1] & 0x02) > 0 || (data[nPos + 1] & 0x04) > 0)
                    UpdateAnimation(ani, "Cycle1Pipe", true);
                else
                    UpdateAnimation(ani, "Cycle1Pipe", false);

                if ((data[nPos + 1] & 0x08) > 0 || (data[nPos + 1] & 0x10) > 0)
                    UpdateAnimation(ani, "Cycle2Pipe", true);
                else
                    UpdateAnimation(ani, "Cycle2Pipe", false);

                // A solenoid valve animation follows its own bit only, 0x02 for cycle 1 and 0x08
                // for cycle 2, independent of the compressor.
                if ((data[nPos + 1] & 0x02) > 0)
                    UpdateAnimation(ani, "Cycle1SolenoidValve", true);
                else
                    UpdateAnimation(ani, "Cycle1SolenoidValve", false);

                if ((data[nPos + 1] & 0x08) > 0)
                    UpdateAnimation(ani, "Cycle2SolenoidValve", true);
                else
                    UpdateAnimation(ani, "Cycle2SolenoidValve", false);

                // The compressor bit drives the compressor, condenser and condenser-fan animations
                // as one group. The block at 488 does the same for cycle 2 with bit 0x10.
                if ((data[nPos + 1] & 0x04) > 0)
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

                if ((data[nPos + 1] & 0x10) > 0)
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

                // The second output word, at address 269, covers heaters 4 and 5, both
                // humidifiers, water supply, drain and alarm in bits 0x01 to 0x40. Bit 0x80 is not
                // read.
                int nPos2 = Util.CalAddress.mGetConverterAddressPos(269);

                SetLEDForSystem(data[nPos2 + 1], 0x01, imgOutputHeater4);
                SetLEDForSystem(data[nPos2 + 1], 0x02, imgOutputHeater5);
                SetLEDForSystem(data[nPos2 + 1], 0x04, imgOutputHumid1);
                SetLEDForSystem(data[nPos2 + 1], 0x08, imgOutputHumid2);
                SetLEDForSystem(data[nPos2 + 1], 0x10, imgOutputWaterSupply);
                SetLEDForSystem(data[nPos2 + 1], 0x20, imgOutputDrain);
                SetLEDForSystem(data[nPos2 + 1], 0x40, imgOutputAlarm);

                // The water stream animation runs while either humidifier bit, 0x04 or 0x08 of
                // address 269, is set.
                if ((data[nPos2 + 1] & 0x04) > 0 || (data[nPos2 + 1] & 0x08) > 0)
                    UpdateAnimation(ani, "Stream", true);
                else
                    UpdateAnimation(ani, "Stream", false);

                // The heater animation combines both words: bits 0x20, 0x40 and 0x80 of address
                // 268 for heaters 1 to 3, and bits 0x01 and 0x02 of address 269 for heaters 4 and
                // 5. This works because nPos still holds the position for 268 at this point.
                if ((data[nPos + 1] & 0x20) > 0 || (data[nPos + 1] & 0x40) > 0 || (data[nPos + 1] & 0x80) > 0 || (data[nPos2 + 1] & 0x01) > 0 || (data[nPos2 + 1] & 0x02) > 0)
                    UpdateAnimation(ani, "Heater", true);
                else
                    UpdateAnimation(ani, "Heater", false);
            }
            {
                // Measured values: address 272 is temperature and 273 is humidity, and addresses
                // 274 to 281 alternate temperature and humidity for sensors 1 to 4. All are signed
                // tenths.
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 272);
                UpdateTextBlock(curTemper, string.Format("{0:F1}℃", temp * 0.1));
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 273);
                UpdateTextBlock(curHumid, string.Format("{0:F1}%", temp * 0.1));
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
                UpdateTextBlock(curSensor1Temp, string.Format("{0:F1}℃", temp * 0.1));
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
                UpdateTextBlock(curSensor1Humi, string.Format("{0:F1}%", temp * 0.1));
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
                UpdateTextBlock(curSensor2Temp, string.Format("{0:F1}℃", temp * 0.1));
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
                UpdateTextBlock(curSensor2Humi, string.Format("{0:F1}%", temp * 0.1));
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 278);
                UpdateTextBlock(curSensor3Temp, string.Format("{0:F1}℃", temp * 0.1));
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 279);
                UpdateTextBlock(curSensor3Humi, string.Format("{0:F1}%", temp * 0.1));
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 280);
                UpdateTextBlock(curSensor4Temp, string.Format("{0:F1}℃", temp * 0.1));
            }
            {
                short temp = Util.CalAddress.mGetConverterAddrToInt16(data, 281);
                UpdateTextBlock(curSensor4Humi, string.Format("{0:F1}%", temp * 0.1));
            }
        }

        /// <summary>
        /// With no controller, an error box is shown and nothing is written. Otherwise
        /// recent_data[48] is passed; in this view each recent_data index is the register address
        /// minus 200, so index 48 is the cached value for 248. The mask 1 is the same one UpdateUI
        /// gives SetImagePowerButton for that word.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(248, (ushort)controller.recent_data[48], 1);
        }

        /// <summary>
        /// Arguments are the title, the currently displayed text, the unit, address 200, factor 10
        /// (the inverse of the 0.1 display scale), the range text for the prompt, and the numeric
        /// bounds -40 and 70. The text and the numbers are separate values, so both must change
        /// together.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("-40.0~70.0", "℃");

            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, rangeTxt, -40, 70);
        }

        /// <summary>
        /// Set humidity goes to address 201 with factor 10 and bounds 0.1 to 99.9.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("0.1~99.9", "%");

            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 201, 10, rangeTxt, 0.1, 99.9);
        }

        /// <summary>
        /// Uses ParameterSetupControllerValue instead of SetupControllerValue. The value is in
        /// whole seconds with factor 1 and bounds 1 to 255.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("1~255", Res2Str("sec"));

            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 202, 1, rangeTxt, 1, 255);
        }

        /// <summary>
        /// The stop delay at address 203 has the same 1-to-255-second rule as the power-cut return.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("1~255", Res2Str("sec"));

            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 203, 1, rangeTxt, 1, 255);
        }

        /// <summary>
        /// The compressor alarm at address 204 allows 0, unlike 202 and 203, with an upper bound of
        /// 250.
        /// </summary>
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("0~250", Res2Str("sec"));

            ParameterSetupControllerValue(Res2Str("alarm_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 204, 1, rangeTxt, 0, 250);
        }

        /// <summary>
        /// Corrections at addresses 206 to 208 use factor 10 and ±9.9. On screen these are the same
        /// tenths that UpdateUI reads through the sbyte helper.
        /// </summary>
        private void btnSetupTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("-9.9~9.9", "℃");

            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCorrection.Text, "℃", 206, 10, rangeTxt, -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("-9.9~9.9", "%");

            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 207, 10, rangeTxt, -9.9, 9.9);
        }

        private void btnSetupAmperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("-9.9~9.9", "A");
            
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSetupAmperCorrection.Text, "A", 208, 10, rangeTxt, -9.9, 9.9);
        }

        /// <summary>
        /// List handlers pair each register value with a label. The values must match the switch
        /// codes UpdateUI uses for the same address. The current value comes from recent_data[9],
        /// which is address 209 minus 200, and every list handler here passes true as the fourth
        /// argument.
        /// </summary>
        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "220V");
            list.Add(1, "380V");
            list.Add(2, "440V");

            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[9], 209, true, list);
        }

        /// <summary>
        /// Capacity at address 210 is a whole number, factor 1, from 2 to 45 kg/h.
        /// </summary>
        private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("2~45", "㎏/h");

            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupCapacity.Text, "㎏/h", 210, 1, rangeTxt, 2, 45);
        }

        /// <summary>
        /// The drain count at address 211 is limited to 7 to 15, factor 1.
        /// </summary>
        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("7~15", Res2Str("count"));

            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), 211, 1, rangeTxt, 7, 15);
        }

        /// <summary>
        /// The three delays at addresses 212 to 214 share the 0-to-250-second rule with factor 1.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("0~250", Res2Str("sec"));

            ParameterSetupControllerValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 212, 1, rangeTxt, 0, 250);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("0~250", Res2Str("sec"));

            ParameterSetupControllerValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 213, 1, rangeTxt, 0, 250);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("0~250", Res2Str("sec"));

            ParameterSetupControllerValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 214, 1, rangeTxt, 0, 250);
        }

        /// <summary>
        /// Humidifier type codes 0 to 2 are read from recent_data[15] and written to address 215.
        /// </summary>
        private void btnSetupHumidType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("electrode"));
            list.Add(2, Res2Str("heat_type"));

            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[15], 215, true, list);
        }

        /// <summary>
        /// Cooling step codes 0 to 3, where 3 is proportional, are read from recent_data[16] and
        /// written to address 216.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[16], 216, true, list);
        }

        /// <summary>
        /// Dehumidify steps use codes 0 to 2 at address 217.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));

            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[17], 217, true, list);
        }

        /// <summary>
        /// Heating has seven codes, 0 to 6, at address 218, and the last code is proportional. This
        /// must stay in step with the switch in UpdateUI.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("step5"));
            list.Add(6, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[18], 218, true, list);
        }

        /// <summary>
        /// Humidify steps use codes 0 to 2 at address 219, read from recent_data[19].
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));

            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[19], 219, true, list);
        }

        /// <summary>
        /// Deviations use SetupControllerValue with factor 10. Temperature deviations range from
        /// 0.1 to 20.0; the humidity deviations at addresses 222 and 223 start at 1.0.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("0.1~20.0", "℃");

            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 220, 10, rangeTxt, 0.1, 20);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("0.1~20.0", "℃");

            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 221, 10, rangeTxt, 0.1, 20);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("1.0~20.0", "%");

            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 222, 10, rangeTxt, 1, 20);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("1.0~20.0", "%");

            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 223, 10, rangeTxt, 1, 20);
        }

        /// <summary>
        /// The high-temperature alarm at address 234 ranges from -45.0 to 99.9 with factor 10.
        /// </summary>
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("-45.0~99.9", "℃");

            SetupControllerValue(Res2Str("alarm_high_temper"), txtSetupHighTemper.Text, "℃", 234, 10, rangeTxt, -45.0, 99.9);
        }

        /// <summary>
        /// The sensor-use list offers only 0 and 1, but UpdateUI treats any non-zero value at
        /// addresses 235 to 238 as used. The current value comes from recent_data[35].
        /// </summary>
        private void btnSetupSensor1use_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("sensor1_use"), controller.recent_data[35], 235, true, list);
        }

        private void btnSetupSensor2use_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("sensor2_use"), controller.recent_data[36], 236, true, list);
        }

        /// <summary>
        /// Sensor 3 reads recent_data[37] and writes address 237, following the same
        /// address-minus-200 index rule.
        /// </summary>
        private void btnSetupSensor3use_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("sensor1_use"), controller.recent_data[37], 237, true, list);
        }

        private void btnSetupSensor4use_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("sensor1_use"), controller.recent_data[38], 238, true, list);
        }

        /// <summary>
        /// The sensor calibration handlers for addresses 239 to 246 all use
        /// ParameterSetupControllerValue, factor 10 and ±9.9.
        /// </summary>
        private void btnSetupSensor1Tempecal_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("-9.9~9.9", "℃");

            ParameterSetupControllerValue(Res2Str("sensor1_temper_cal"), txtSetupSensor1Tempecal.Text, "℃", 239, 10, rangeTxt, -9.9, 9.9);
        }

        private void btnSetupSensor2Tempecal_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("-9.9~9.9", "℃");

            ParameterSetupControllerValue(Res2Str("sensor2_temper_cal"), txtSetupSensor2Tempecal.Text, "℃", 240, 10, rangeTxt, -9.9, 9.9);
        }

        private void btnSetupSensor3Tempecal_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("-9.9~9.9", "℃");

            ParameterSetupControllerValue(Res2Str("sensor3_temper_cal"), txtSetupSensor3Tempecal.Text, "℃", 241, 10, rangeTxt, -9.9, 9.9);
        }

        private void btnSetupSensor4Tempecal_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("-9.9~9.9", "℃");

            ParameterSetupControllerValue(Res2Str("sensor4_temper_cal"), txtSetupSensor4Tempecal.Text, "℃", 242, 10, rangeTxt, -9.9, 9.9);
        }

        private void btnSetupSensor1Humical_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("-9.9~9.9", "%");

            ParameterSetupControllerValue(Res2Str("sensor1_humi_cal"), txtSetupSensor1Humical.Text, "%", 243, 10, rangeTxt, -9.9, 9.9);
        }

        private void btnSetupSensor2Humical_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("-9.9~9.9", "%");

            ParameterSetupControllerValue(Res2Str("sensor2_humi_cal"), txtSetupSensor2Humical.Text, "%", 244, 10, rangeTxt, -9.9, 9.9);
        }

        private void btnSetupSensor3Humical_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("-9.9~9.9", "%");

            ParameterSetupControllerValue(Res2Str("sensor3_humi_cal"), txtSetupSensor3Humical.Text, "%", 245, 10, rangeTxt, -9.9, 9.9);
        }

        private void btnSetupSensor4Humical_Click(object sender, RoutedEventArgs e)
        {
            string rangeTxt = Range2Str("-9.9~9.9", "%");

            ParameterSetupControllerValue(Res2Str("sensor4_humi_cal"), txtSetupSensor4Humical.Text, "%", 246, 10, rangeTxt, -9.9, 9.9);
        }

        /// <summary>
        /// Always queues the style change on the border's Dispatcher with BeginInvoke, even when
        /// already on the UI thread. The style therefore changes after the caller returns, and
        /// several calls in one update apply in the order they were queued.
        /// </summary>
        private void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), new object[] { bd, bAirContate });
        }

        /// <summary>
        /// Runs on the border's thread. If a style field is null because its resource lookup
        /// failed, assigning it clears the border's style.
        /// </summary>
        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate)
                bd.Style = AirConOnStyle;
            else
                bd.Style = AirConOffStyle;
        }

        /// <summary>
        /// Matches SetAirConStateCall so BeginInvoke can pass the border and the flag as an object
        /// array.
        /// </summary>
        private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// Toggles once per tick. Only Visible counts as shown; any other visibility state counts
        /// as hidden and is made visible on the next tick.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);

        }

        /// <summary>
        /// Returns the view to a blank state: animations stopped, mode borders set to the OFF
        /// style, text emptied, LEDs and the power image given value 0 and mask 0. It does not stop
        /// tFlickerRemoteStop or change sensor row heights, so those keep whatever the last
        /// UpdateUI set.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curSensor1Temp, "");
            UpdateTextBlock(curSensor1Humi, "");
            UpdateTextBlock(curSensor2Temp, "");
            UpdateTextBlock(curSensor2Humi, "");
            UpdateTextBlock(curSensor3Temp, "");
            UpdateTextBlock(curSensor3Humi, "");
            UpdateTextBlock(curSensor4Temp, "");
            UpdateTextBlock(curSensor4Humi, "");

            // Value 0 with mask 0 leaves no bit that can test as set, which gives each output LED
            // its off state.
            SetLEDForSystem(0x00, 0x00, imgOutputComp1);
            SetLEDForSystem(0x00, 0x00, imgOutputSol1);
            SetLEDForSystem(0x00, 0x00, imgOutputComp2);
            SetLEDForSystem(0x00, 0x00, imgOutputSol2);
            SetLEDForSystem(0x00, 0x00, imgOutputHeater1);
            SetLEDForSystem(0x00, 0x00, imgOutputHeater2);
            SetLEDForSystem(0x00, 0x00, imgOutputHeater3);
            SetLEDForSystem(0x00, 0x00, imgOutputHeater4);
            SetLEDForSystem(0x00, 0x00, imgOutputHeater5);
            SetLEDForSystem(0x00, 0x00, imgOutputAirBlower);
            SetLEDForSystem(0x00, 0x00, imgOutputHumid1);
            SetLEDForSystem(0x00, 0x00, imgOutputHumid2);
            SetLEDForSystem(0x00, 0x00, imgOutputWaterSupply);
            SetLEDForSystem(0x00, 0x00, imgOutputDrain);
            SetLEDForSystem(0x00, 0x00, imgOutputAlarm);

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
            UpdateTextBlock(txtSetupSensor1Tempecal, "");
            UpdateTextBlock(txtSetupSensor2Tempecal, "");
            UpdateTextBlock(txtSetupSensor3Tempecal, "");
            UpdateTextBlock(txtSetupSensor4Tempecal, "");
            UpdateTextBlock(txtSetupSensor1Humical, "");
            UpdateTextBlock(txtSetupSensor2Humical, "");
            UpdateTextBlock(txtSetupSensor3Humical, "");
            UpdateTextBlock(txtSetupSensor4Humical, "");
            UpdateTextBlock(txtSetupSensor1use, "");
            UpdateTextBlock(txtSetupSensor2use, "");
            UpdateTextBlock(txtSetupSensor3use, "");
            UpdateTextBlock(txtSetupSensor4use, "");

            // Warning LEDs are cleared through SetLEDForSystem, with the same zero value and mask
            // as the output LEDs.
            SetLEDForSystem(0x00, 0x00, imgWarnHeaters);
            SetLEDForSystem(0x00, 0x00, imgWarnCurrentSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnDrainCheck3);
            SetLEDForSystem(0x00, 0x00, imgWarnOverCurrent);
            SetLEDForSystem(0x00, 0x00, imgWarnWaterSupply);
            SetLEDForSystem(0x00, 0x00, imgWarnWaterLevelConnectCheck);
            SetLEDForSystem(0x00, 0x00, imgWarnSensor1);
            SetLEDForSystem(0x00, 0x00, imgWarnSensor2);
            SetLEDForSystem(0x00, 0x00, imgWarnSensor3);
            SetLEDForSystem(0x00, 0x00, imgWarnSensor4);
            SetLEDForSystem(0x00, 0x00, imgWarnAirBlower);
            SetLEDForSystem(0x00, 0x00, imgWarnComp1);
            SetLEDForSystem(0x00, 0x00, imgWarnComp2);
            SetLEDForSystem(0x00, 0x00, imgWarnTempSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnHumiSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnHumidifier);
            SetLEDForSystem(0x00, 0x00, imgWarnWaterLeak);
            SetLEDForSystem(0x00, 0x00, imgWarnHighTemp);

            UpdateTextBlock(txtCoolingProp, "");
            UpdateTextBlock(txtHeatingProp, "");
            UpdateTextBlock(txtHumiProp, "");
            UpdateTextBlock(txtHumidifiercurrent, "");

            // Power image is given byte 0 and mask 0, the off counterpart of the mask-1 call in
            // UpdateUI.
            SetImagePowerButton(imgPower, 0x00, 0x00);
        }
    }
}
