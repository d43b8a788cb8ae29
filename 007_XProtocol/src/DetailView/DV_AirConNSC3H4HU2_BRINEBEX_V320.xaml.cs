/*
 * Shows the live state of one air-conditioning controller and lets the user send new settings to
 * it. UpdateUI takes a raw byte buffer and reads numbered addresses from it through CalAddress. It
 * scales or maps each value to text and drives text blocks, warning and output LEDs, four mode
 * borders and named parts of the ani animation. The button handlers open setup dialogs through
 * base-class helpers, each keyed by the address UpdateUI reads for that field. InitializeUI blanks
 * the displays and stops the animation, and a one-second DispatcherTimer, switched on and off from
 * UpdateUI, blinks the remote-stop text.
 */
using Common;
using System;
using System.Windows.Controls;
using System.Windows.Threading;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AirConNSC3H4HU2_BRINEBEX_V320.xaml 的交互逻辑
    /// </summary>
    public partial class DV_AirConNSC3H4HU2_BRINEBEX_V320 : BaseDetailView
    {

        /// <summary>
        /// Blinks txtRemoteStop while the remote-stop flag is set; Init creates it and UpdateUI
        /// turns it on and off.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;

        /// <summary>
        /// Styles looked up once in Init and applied to the mode borders by SetAirConStateCall; the
        /// as casts leave them null if the resource keys are missing or hold something other than a
        /// Style.
        /// </summary>
        System.Windows.Style AirConOnStyle = null;
        System.Windows.Style AirConOffStyle = null;

        /// <summary>
        /// Builds the view without assigning controller, which is why imgPower_MouseUp checks
        /// controller for null before using it.
        /// </summary>
        public DV_AirConNSC3H4HU2_BRINEBEX_V320()
        {
            InitializeComponent();

            this.Init();
        }

        public DV_AirConNSC3H4HU2_BRINEBEX_V320(Controller ctrl)
        {
            InitializeComponent();

            controller = ctrl;
            // Reads ctrl.Name directly, so a null ctrl throws here before Init runs.
            UpdateTextBlock(txtDetailController, ctrl.Name);

            this.Init();
        }

        /// <summary>
        /// Shared setup for both constructors; it runs after InitializeComponent because the
        /// Resources lookups below need the XAML resources to be loaded.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            // With a one-second interval, each tick flips the text's visibility, so it is shown
            // for one second and hidden for the next.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            // After Unloaded stops the timer, its IsEnabled is false again, so the next UpdateUI
            // frame that sees the remote-stop flag starts it anew.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            AirConOnStyle = Resources["AirConStateON"] as System.Windows.Style;
            AirConOffStyle = Resources["AirConStateOFF"] as System.Windows.Style;
        }

        delegate void ResizeCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Delegate type used only to queue ShowHumidCurrentInCurValuesPanelCall onto the panel's
        /// dispatcher.
        /// </summary>
        delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Callable from any thread: on the panel's own dispatcher thread it changes the row at
        /// once, and from any other thread it queues the change with BeginInvoke, so the caller
        /// does not wait for it.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(
                       new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall),
                       new object[] { bShow });
        }

        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            // The panel is a grid row sized by height: 45 shows the humidifier-current row and 0
            // collapses it while keeping it in the layout.
            if (bShow)
                HumidCurrentInCurValuesPanel.Height = new System.Windows.GridLength(45);
            else
                HumidCurrentInCurValuesPanel.Height = new System.Windows.GridLength(0);
        }

        delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Unlike ShowHumidCurrentInCurValuesPanel, this always queues through BeginInvoke, even
        /// when called on the UI thread, so the style change is applied after the current
        /// dispatcher work finishes, not immediately.
        /// </summary>
        private void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(
                   new SetAirConStateDelegate(SetAirConStateCall),
                   new object[] { bd, bAirContate });
        }

        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            // If Init found no style for a key, the matching style here is null and assigning it
            // clears the border's explicit style.
            if (bAirContate) bd.Style = AirConOnStyle;
            else bd.Style = AirConOffStyle;
        }

        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            // Any state other than Visible counts as hidden, so the next tick shows the text
            // again.
            if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// Decodes one frame in address order: settings at 200 to 234, power, mode and alarm flags
        /// at 236 to 238, readings at 242 to 246, output flags at 254 and 255, then the current
        /// temperature and humidity at 258 and 259. Scaled words are multiplied by 0.1 and printed
        /// with one decimal, so a raw 235 at address 200 shows as 23.5℃. Only null and empty
        /// buffers are rejected; every later read indexes the buffer directly at the computed
        /// positions.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            ////RO////

            //temperature setting
            //0.1
            Int16 t16 = CalAddress.mGetConverterAddrToInt16(data, 200);
            // The read is signed, so setpoints below zero display correctly: a raw -50 shows as
            // -5.0℃.
            UpdateTextBlock(txtSetupTemper, $"{t16 * 0.1:F1}℃");

            //humidity setting
            t16 = CalAddress.mGetConverterAddrToInt16(data, 201);
            // The humidity setpoint uses the same signed tenths, so a raw 455 shows as 45.5%.
            UpdateTextBlock(txtSetupHumid, $"{t16 * 0.1:F1}%");

            //power cut return
            UInt16 t = CalAddress.mGetConverterAddrToUInt16(data, 202);
            // Whole seconds with a localized unit suffix; the same Res2Str keys label the setup
            // dialogs further down.
            UpdateTextBlock(txtSetupPowerCutReturn, $"{t}{Res2Str("sec")}");

            //stop delay
            t = CalAddress.mGetConverterAddrToUInt16(data, 203);
            UpdateTextBlock(txtSetupStopDelay, $"{t}{Res2Str("sec")}");

            //compressor alarm
            t = CalAddress.mGetConverterAddrToUInt16(data, 204);
            UpdateTextBlock(txtSetupCompAlarm, $"{t}{Res2Str("sec")}");

            //temper deviation
            SByte t8_1 = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 206);
            // These three deviations are read as SByte values in tenths, so a raw -5 becomes -0.5
            // followed by the unit.
            UpdateTextBlock(txtSetupTemperDeviation, $"{t8_1 * 0.1:F1}℃");

            //humid deviation
            t8_1 = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 207);
            UpdateTextBlock(txtSetupHumidDeviation, $"{t8_1 * 0.1:F1}%");

            //current deviation
            t8_1 = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 208);
            UpdateTextBlock(txtSetupAmpereDeviation, $"{t8_1 * 0.1:F1}A");

            //voltage level
            string str;
            t = CalAddress.mGetConverterAddrToUInt16(data, 209);
            // Codes 0 to 2 map to the same three voltage levels that btnSetupVoltage_Click offers;
            // any other code prints the fixed text unknown, which is not passed through Res2Str.
            switch (t)
            {
                case 0:
                    str = "220V";
                    break;
                case 1:
                    str = "380V";
                    break;
                case 2:
                    str = "440V";
                    break;
                default:
                    str = "unknown";
                    break;
            }
            UpdateTextBlock(txtSetupVoltage, str);

            //setup Capacity
            t = CalAddress.mGetConverterAddrToUInt16(data, 210);
            UpdateTextBlock(txtSetupSetupCapacity, $"{t}㎏/h");

            //drain count
            t = CalAddress.mGetConverterAddrToUInt16(data, 211);
            UpdateTextBlock(txtSetupDrainCount, $"{t}{Res2Str("count")}");

            //comp delay
            t = CalAddress.mGetConverterAddrToUInt16(data, 212);
            // Zero marks each of these three delays as off: 0 prints the localized unused label
            // and 30 prints 30 with the seconds suffix. The matching setup handlers offer the same
            // 0 and unused pair.
            if (t == 0) str = Res2Str("unused");
            else str = $"{t}{Res2Str("sec")}";
            UpdateTextBlock(txtSetupCompDelay, str);

            //heating delay
            t = CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (t == 0) str = Res2Str("unused");
            else str = $"{t}{Res2Str("sec")}";
            UpdateTextBlock(txtSetupHeatingDelay, str);

            //pump down
            t = CalAddress.mGetConverterAddrToUInt16(data, 214);
            if (t == 0) str = Res2Str("unused");
            else str = $"{t}{Res2Str("sec")}";
            UpdateTextBlock(txtSetupPumpDown, str);

            //humidifier type
            t = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // The three type codes match the list in btnSetupHumidifierType_Click; other codes
            // print unknown.
            switch (t)
            {
                case 0:
                    str = Res2Str("unused");
                    break;
                case 1:
                    str = Res2Str("electrode");
                    break;
                case 2:
                    str = Res2Str("heat_type");
                    break;
                default:
                    str = "unknown";
                    break;
            }
            UpdateTextBlock(txtSetupHumidifierType, str);

            // Only the electrode type (1) shows the humidifier-current row. t still holds the type
            // read at 215, because the switch above changes only str.
            if (t == 1)
                ShowHumidCurrentInCurValuesPanel(true);
            else
                ShowHumidCurrentInCurValuesPanel(false);

            //cooling step
            t = CalAddress.mGetConverterAddrToUInt16(data, 216);
            // Cooling, dehumidifying and humidifying accept 1 or 2 steps; heating below accepts 1
            // to 5. Each range matches the list its setup handler offers, and 0 shows as unused.
            switch (t)
            {
                case 0:
                    str = Res2Str("unused");
                    break;
                case 1:
                case 2:
                    str = $"{t}{Res2Str("step")}";
                    break;
                default:
                    str = "unknown";
                    break;
            }
            UpdateTextBlock(txtSetupCoolingStep, str);

            //dehumid step
            t = CalAddress.mGetConverterAddrToUInt16(data, 217);
            switch (t)
            {
                case 0:
                    str = Res2Str("unused");
                    break;
                case 1:
                case 2:
                    str = $"{t}{Res2Str("step")}";
                    break;
                default:
                    str = "unknown";
                    break;
            }
            UpdateTextBlock(txtSetupDehumidStep, str);

            //heating step
            t = CalAddress.mGetConverterAddrToUInt16(data, 218);
            // Heating allows up to five steps, which matches the five step entries in
            // btnSetupHeatingStep_Click.
            switch (t)
            {
                case 0:
                    str = Res2Str("unused");
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    str = $"{t}{Res2Str("step")}";
                    break;
                default:
                    str = "unknown";
                    break;
            }
            UpdateTextBlock(txtSetupHeatingStep, str);

            //humid step
            t = CalAddress.mGetConverterAddrToUInt16(data, 219);
            switch (t)
            {
                case 0:
                    str = Res2Str("unused");
                    break;
                case 1:
                case 2:
                    str = $"{t}{Res2Str("step")}";
                    break;
                default:
                    str = "unknown";
                    break;
            }
            UpdateTextBlock(txtSetupHumidStep, str);

            //cooling deviation
            t16 = CalAddress.mGetConverterAddrToInt16(data, 220);
            // These four mode deviations are signed tenths like the setpoints; their setup
            // handlers limit input to 0.3 to 20.0.
            UpdateTextBlock(txtSetupCoolingDeviation, $"{t16 * 0.1:F1}℃");

            //heating deviation
            t16 = CalAddress.mGetConverterAddrToInt16(data, 221);
            UpdateTextBlock(txtSetupHeatingDeviation, $"{t16 * 0.1:F1}℃");

            //humidify deviation
            t16 = CalAddress.mGetConverterAddrToInt16(data, 222);
            UpdateTextBlock(txtSetupHumidifyDeviation, $"{t16 * 0.1:F1}%");

            //dehumidify deviation
            t16 = CalAddress.mGetConverterAddrToInt16(data, 223);
            UpdateTextBlock(txtSetupDehumidifyDeviation, $"{t16 * 0.1:F1}%");

            //comp1 accum time
            t = CalAddress.mGetConverterAddrToUInt16(data, 225);
            // Accumulated running times are whole hours shown without scaling, up to the UInt16
            // limit of 65535.
            UpdateTextBlock(txtComp1AccumTime, $"{t}{Res2Str("hours")}");

            //comp2 accum time
            t = CalAddress.mGetConverterAddrToUInt16(data, 226);
            UpdateTextBlock(txtComp2AccumTime, $"{t}{Res2Str("hours")}");

            //heater1 accum time
            t = CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(txtHeater1AccumTime, $"{t}{Res2Str("hours")}");

            //heater2 accum time
            t = CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(txtHeater2AccumTime, $"{t}{Res2Str("hours")}");

            //heater3 accum time
            t = CalAddress.mGetConverterAddrToUInt16(data, 229);
            UpdateTextBlock(txtHeater3AccumTime, $"{t}{Res2Str("hours")}");

            //heater4 accum time
            t = CalAddress.mGetConverterAddrToUInt16(data, 230);
            UpdateTextBlock(txtHeater4AccumTime, $"{t}{Res2Str("hours")}");

            //comp3 accum time
            t = CalAddress.mGetConverterAddrToUInt16(data, 231);
            // Address 231 holds compressor 3's counter, even though it sits between the heater and
            // humidifier counters.
            UpdateTextBlock(txtComp3AccumTime, $"{t}{Res2Str("hours")}");

            //humid1 accum time
            t = CalAddress.mGetConverterAddrToUInt16(data, 232);
            UpdateTextBlock(txtHumid1AccumTime, $"{t}{Res2Str("hours")}");

            //humid2 accum time
            t = CalAddress.mGetConverterAddrToUInt16(data, 233);
            UpdateTextBlock(txtHumid2AccumTime, $"{t}{Res2Str("hours")}");

            //high temper warning
            t16 = CalAddress.mGetConverterAddrToInt16(data, 234);
            // High-temperature alarm point in signed tenths; its setup handler accepts values down
            // to -45.0.
            UpdateTextBlock(txtSetupHiTemperWarning, $"{t16 * 0.1:F1}℃");

            //power ...
            int SSSS = CalAddress.mGetConverterAddressPos(236);
            // Address 236 is read one byte at a time. The second byte feeds the power button and
            // the four mode borders (bits 2 to 5), and the first byte carries the remote-stop
            // flag. SetImagePowerButton gets the whole byte with 1 as its last argument, the same
            // 1 that imgPower_MouseUp passes for this address.
            SetImagePowerButton(imgPower, data[SSSS + 1], 1);

            //Cooling state
            if ((data[SSSS + 1] & VALUE8_2) > 0)
                SetAirConState(bdCooing, true);
            else
                SetAirConState(bdCooing, false);

            //Heating state
            if ((data[SSSS + 1] & VALUE8_3) > 0)
                SetAirConState(bdHeating, true);
            else
                SetAirConState(bdHeating, false);

            //Humid state
            if ((data[SSSS + 1] & VALUE8_4) > 0)
                SetAirConState(bdHumid, true);
            else
                SetAirConState(bdHumid, false);

            //DeHumid state
            if ((data[SSSS + 1] & VALUE8_5) > 0)
                SetAirConState(bdDeHumid, true);
            else
                SetAirConState(bdDeHumid, false);

            //error...
            if ((data[SSSS] & VALUE8_2) > 0)   //Remote Stop
            {
                // An already running timer is left alone, so repeated frames with the flag set
                // keep the blink going without touching the timer each time.
                if (!tFlickerRemoteStop.IsEnabled)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // Stopping the timer can leave the text in its visible phase, so it is also hidden
                // here.
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            //error code warning...
            SSSS = CalAddress.mGetConverterAddressPos(237);


            // Address 237 feeds nine warning LEDs: seven come from bits 0 to 6 of its second byte
            // and two from bits 1 and 2 of its first byte. Bit 0 of the first byte is not read.
            SetLEDForWarning(data[SSSS + 1], VALUE8_0, imgWarnAirBlower);
            SetLEDForWarning(data[SSSS + 1], VALUE8_1, imgWarnComp1);
            SetLEDForWarning(data[SSSS + 1], VALUE8_2, imgWarnComp2);
            SetLEDForWarning(data[SSSS + 1], VALUE8_3, imgWarnTemperSensor);
            SetLEDForWarning(data[SSSS + 1], VALUE8_4, imgWarnHumidSensor);
            SetLEDForWarning(data[SSSS + 1], VALUE8_5, imgWarnHumidificationCheck);
            SetLEDForWarning(data[SSSS + 1], VALUE8_6, imgWarnWaterLeakCheck);
            SetLEDForWarning(data[SSSS + 0], VALUE8_1, imgWarnHighTemp);
            SetLEDForWarning(data[SSSS + 0], VALUE8_2, imgWarnComp3);

            // Only the second byte of address 238 is used, so SSSS is moved to it once, and bits 0
            // to 5 drive six warning LEDs.
            SSSS = CalAddress.mGetConverterAddressPos(238);
            SSSS += 1;
            SetLEDForWarning(data[SSSS], VALUE8_0, imgWarnHeaterCheck);
            SetLEDForWarning(data[SSSS], VALUE8_1, imgWarnAmpereLack);
            SetLEDForWarning(data[SSSS], VALUE8_2, imgWarnDrainCheck);
            SetLEDForWarning(data[SSSS], VALUE8_3, imgWarnOverAmpereCheck);
            SetLEDForWarning(data[SSSS], VALUE8_4, imgWarnWaterSupplyCheck);
            SetLEDForWarning(data[SSSS], VALUE8_5, imgWarnWaterLevelBarCheck);

            //cooling proportion
            t = CalAddress.mGetConverterAddrToUInt16(data, 242);
            // This reading and the three after it are whole percentages shown without scaling.
            UpdateTextBlock(txtCoolingProportion, $"{t}%");

            //temperature Record
            t = CalAddress.mGetConverterAddrToUInt16(data, 243);
            UpdateTextBlock(txtTemperRecord, $"{t}%");

            //humidity Record
            t = CalAddress.mGetConverterAddrToUInt16(data, 244);
            UpdateTextBlock(txtHumidRecord, $"{t}%");

            //dehumidification Proportion
            t = CalAddress.mGetConverterAddrToUInt16(data, 245);
            UpdateTextBlock(txtDehumidProportion, $"{t}%");

            //Humidifier Current
            t16 = CalAddress.mGetConverterAddrToInt16(data, 246);
            // Signed tenths of an ampere; the row holding this value is visible only when the
            // humidifier type is electrode.
            UpdateTextBlock(curHumidCurrent, $"{t16 * 0.1:F1}A");

            //Cycle Protocol....
            SSSS = CalAddress.mGetConverterAddressPos(254);
            // The second byte of address 254 holds eight output flags. Bit 0 is the blower, bits 1
            // and 3 are solenoids 1 and 2, bits 2 and 4 are compressors 1 and 2, and bits 5 to 7
            // are heaters 1 to 3. The animation tests below use the same mapping.
            SSSS += 1;
            SetLEDForSystem(data[SSSS], VALUE8_0, imgOutputAirBlower);
            SetLEDForSystem(data[SSSS], VALUE8_1, imgOutputSol1);
            SetLEDForSystem(data[SSSS], VALUE8_2, imgOutputComp1);
            SetLEDForSystem(data[SSSS], VALUE8_3, imgOutputSol2);
            SetLEDForSystem(data[SSSS], VALUE8_4, imgOutputComp2);
            SetLEDForSystem(data[SSSS], VALUE8_5, imgOutputHeater1);
            SetLEDForSystem(data[SSSS], VALUE8_6, imgOutputHeater2);
            SetLEDForSystem(data[SSSS], VALUE8_7, imgOutputHeater3);

            // The second byte of address 255 holds heater 4 in bit 0, solenoid 3 in bit 1,
            // humidifier 1 in bit 2, compressor 3 in bit 3, water supply in bit 4, humidifier 2 in
            // bit 5 and the alarm output in bit 6. Bit 7 is not read.
            SSSS = CalAddress.mGetConverterAddressPos(255);
            SSSS += 1;
            SetLEDForSystem(data[SSSS], VALUE8_0, imgOutputHeater4);
            SetLEDForSystem(data[SSSS], VALUE8_1, imgOutputSol3);
            SetLEDForSystem(data[SSSS], VALUE8_2, imgOutputHumid1);
            SetLEDForSystem(data[SSSS], VALUE8_3, imgOutputComp3);
            SetLEDForSystem(data[SSSS], VALUE8_4, imgOutputWaterSupply);
            SetLEDForSystem(data[SSSS], VALUE8_5, imgOutputHumid2);
            SetLEDForSystem(data[SSSS], VALUE8_6, imgOutputAlarm);

            // SSSS2 keeps the position of 255's flag byte while SSSS moves back to 254's, so the
            // animation tests can combine both bytes.
            int SSSS2 = SSSS;
            SSSS = CalAddress.mGetConverterAddressPos(254);
            // The evaporator runs when any solenoid or compressor is on (bits 1 to 4 of 254, bits
            // 1 and 3 of 255). Cycle 1's pipe runs when solenoid 1 or compressor 1 is on. With
            // only bit 2 of 254 set (compressor 1), the evaporator, cycle 1's pipe, compressor,
            // condenser and fan run, but cycle 1's solenoid valve does not.
            SSSS += 1;

            //Air Blower Mottor...
            if ( ( data[ SSSS ] & VALUE8_0 ) > 0 )
            {
                // The blower flag alone drives the blower, exhaust and intake animations, which
                // always start and stop together.
                UpdateAnimation( ani , "AirBlower" , true );
                UpdateAnimation( ani , "AirExhaust" , true );
                UpdateAnimation( ani , "AirIntake" , true );
            }
            else
            {
                UpdateAnimation( ani , "AirBlower" , false );
                UpdateAnimation( ani , "AirExhaust" , false );
                UpdateAnimation( ani , "AirIntake" , false );
            }

            //Evaporator anime
            if ( ( data[ SSSS ] & VALUE8_1 ) > 0 ||
                ( data[ SSSS ] & VALUE8_3 ) > 0 ||
                ( data[ SSSS2 ] & VALUE8_1 ) > 0 ||
                ( data[ SSSS ] & VALUE8_2 ) > 0 ||
                ( data[ SSSS ] & VALUE8_4 ) > 0 ||
                ( data[ SSSS2 ] & VALUE8_3 ) > 0 )
                UpdateAnimation( ani , "Evaporator" , true );
            else
                UpdateAnimation( ani , "Evaporator" , false );

            //pipe anime
            if ( ( data[ SSSS ] & VALUE8_1 ) > 0 || ( data[ SSSS ] & VALUE8_2 ) > 0 )
                UpdateAnimation( ani , "Cycle1Pipe" , true );
            else
                UpdateAnimation( ani , "Cycle1Pipe" , false );

            // Cycle 2's pipe follows solenoid 2 or compressor 2, which are bits 3 and 4 of 254.
            if ( ( data[ SSSS ] & VALUE8_3 ) > 0 || ( data[ SSSS ] & VALUE8_4 ) > 0 )
                UpdateAnimation( ani , "Cycle2Pipe" , true );
            else
                UpdateAnimation( ani , "Cycle2Pipe" , false );

            // Cycle 3's flags are in 255's byte: solenoid 3 is bit 1 and compressor 3 is bit 3.
            if ( ( data[ SSSS2 ] & VALUE8_1 ) > 0 ||
                ( data[ SSSS2 ] & VALUE8_3 ) > 0 )
                UpdateAnimation( ani , "Cycle3Pipe" , true );
            else
                UpdateAnimation( ani , "Cycle3Pipe" , false );

            //Solenoid Valve
            if ( ( data[ SSSS ] & VALUE8_1 ) > 0 )
                UpdateAnimation( ani , "Cycle1SolenoidValve" , true );
            else
                UpdateAnimation( ani , "Cycle1SolenoidValve" , false );

            // Each solenoid valve follows only its own solenoid flag, not the compressor of that
            // cycle.
            if ( ( data[ SSSS ] & VALUE8_3 ) > 0 )
                UpdateAnimation( ani , "Cycle2SolenoidValve" , true );
            else
                UpdateAnimation( ani , "Cycle2SolenoidValve" , false );

            if ( ( data[ SSSS2 ] & VALUE8_1 ) > 0 )
                UpdateAnimation( ani , "Cycle3SolenoidValve" , true );
            else
                UpdateAnimation( ani , "Cycle3SolenoidValve" , false );

            //Compressor ...
            if ( ( data[ SSSS ] & VALUE8_2 ) > 0 )
            {
                // Each compressor flag runs its cycle's compressor, condenser and condenser fan as
                // one group.
                UpdateAnimation( ani , "Cycle1Compressor" , true );
                UpdateAnimation( ani , "Cycle1Condensor" , true );
                UpdateAnimation( ani , "Cycle1CondFan" , true );
            }
            else
            {
                UpdateAnimation( ani , "Cycle1Compressor" , false );
                UpdateAnimation( ani , "Cycle1Condensor" , false );
                UpdateAnimation( ani , "Cycle1CondFan" , false );
            }
            if ( ( data[ SSSS ] & VALUE8_4 ) > 0 )
            {
                UpdateAnimation( ani , "Cycle2Compressor" , true );
                UpdateAnimation( ani , "Cycle2Condensor" , true );
                UpdateAnimation( ani , "Cycle2CondFan" , true );
            }
            else
            {
                UpdateAnimation( ani , "Cycle2Compressor" , false );
                UpdateAnimation( ani , "Cycle2Condensor" , false );
                UpdateAnimation( ani , "Cycle2CondFan" , false );
            }
            // Compressor 3 is bit 3 of 255, the same bit that drives imgOutputComp3.
            if ( ( data[ SSSS2 ] & VALUE8_3 ) > 0 )
            {
                UpdateAnimation( ani , "Cycle3Compressor" , true );
                UpdateAnimation( ani , "Cycle3Condensor" , true );
                UpdateAnimation( ani , "Cycle3CondFan" , true );
            }
            else
            {
                UpdateAnimation( ani , "Cycle3Compressor" , false );
                UpdateAnimation( ani , "Cycle3Condensor" , false );
                UpdateAnimation( ani , "Cycle3CondFan" , false );
            }

            //Heater anime
            if ( ( data[ SSSS ] & VALUE8_5 ) > 0 ||
                ( data[ SSSS ] & VALUE8_6 ) > 0 ||
                ( data[ SSSS ] & VALUE8_7 ) > 0 ||
                ( data[ SSSS2 ] & VALUE8_0 ) > 0 )
                UpdateAnimation( ani , "Heater" , true );
            else
                UpdateAnimation( ani , "Heater" , false );

            // Stream follows either humidifier (bits 2 and 5 of 255), just as Heater above follows
            // any of heaters 1 to 4 (bits 5 to 7 of 254, bit 0 of 255).
            if ( ( data[ SSSS2 ] & VALUE8_2 ) > 0 ||
                ( data[ SSSS2 ] & VALUE8_5 ) > 0 )
                UpdateAnimation( ani , "Stream" , true );
            else
                UpdateAnimation( ani , "Stream" , false );

            //当前温度
            t16 = CalAddress.mGetConverterAddrToInt16(data, 258);
            // The current temperature and humidity use signed tenths, the same scale as the
            // setpoints at 200 and 201.
            UpdateTextBlock(curTemper, $"{t16 * 0.1:F1}℃");

            //当前湿度
            t16 = CalAddress.mGetConverterAddrToInt16(data, 259);
            UpdateTextBlock(curHumid, $"{t16 * 0.1:F1}%");

        }

        /// <summary>
        /// Uses address 200 and factor 10, which pairs with the 0.1 scale UpdateUI applies to this
        /// field. The limits -30 to 70 are also spelled out in the range text shown to the user.
        /// </summary>
        private void btnSetupTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRange = Range2Str("-30~70", "℃");
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, strRange, -30, 70);
        }

        /// <summary>
        /// The humidity setpoint range starts at 0.1, so 0.0 falls outside the limits passed here.
        /// </summary>
        private void btnSetupHumid_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~99.9", "%");
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 201, 10, strRange, 0.1, 99.9);
        }

        /// <summary>
        /// Unlike the setpoint handlers, this uses ParameterSetupControllerValue; factor 1 matches
        /// the unscaled seconds display.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRange = Range2Str("1~255", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 202, 1, strRange, 1, 255);
        }

        private void btnSetupStopDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRange = Range2Str("1~255", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 203, 1, strRange, 1, 255);
        }

        /// <summary>
        /// Zero is allowed here (0 to 250), unlike the two handlers above, whose ranges start at 1.
        /// </summary>
        private void btnSetupCompAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRange = Range2Str("0~250", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("alarm_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 204, 1, strRange, 0, 250);
        }

        /// <summary>
        /// Factor 10 with limits -9.9 to 9.9 matches the signed tenths UpdateUI reads at 206; the
        /// humidity and current deviations below follow the same scheme.
        /// </summary>
        private void btnSetupTemperDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRange = Range2Str("-9.9~9.9", "℃");
            ParameterSetupControllerValue(Res2Str("temper_dev"), txtSetupTemperDeviation.Text, "℃", 206, 10, strRange, -9.9, 9.9);
        }

        private void btnSetupHumidDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRange = Range2Str("-9.9~9.9", "%");
            ParameterSetupControllerValue(Res2Str("humi_dev"), txtSetupHumidDeviation.Text, "%", 207, 10, strRange, -9.9, 9.9);
        }

        private void btnSetupAmpereDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRange = Range2Str("-9.9~9.9", "A");
            ParameterSetupControllerValue(Res2Str("current_dev"), txtSetupAmpereDeviation.Text, "A", 208, 10, strRange, -9.9, 9.9);
        }

        /// <summary>
        /// The list reuses UpdateUI's voltage code mapping. The current value comes from
        /// controller.recent_data at index 9, the address minus 200; the other list handlers, the
        /// delay handlers and imgPower_MouseUp follow the same rule (215 uses 15, 236 uses 36).
        /// </summary>
        private void btnSetupVoltage_Click( object sender , System.Windows.RoutedEventArgs e )
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add( 0 , "220V" );
            items.Add( 1 , "380V" );
            items.Add( 2 , "440V" );
            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[9], 209, true , items);
        }

        /// <summary>
        /// Capacity is a whole number from 2 to 15 with factor 1, shown in the same ㎏/h unit
        /// UpdateUI prints.
        /// </summary>
        private void btnSetupSetupCapacity_Click( object sender , System.Windows.RoutedEventArgs e )
        {
            string strRange = Range2Str("2~15", "㎏/h");
            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupSetupCapacity.Text, "㎏/h", 210, 1, strRange, 2, 15);
        }

        /// <summary>
        /// Drain count takes whole values from 7 to 12 with factor 1.
        /// </summary>
        private void btnSetupDrainCount_Click( object sender , System.Windows.RoutedEventArgs e )
        {
            string strRange = Range2Str("7~12", Res2Str("count"));
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), 211, 1, strRange, 7, 12);
        }

        /// <summary>
        /// Values 1 to 250 are entered as seconds, and 0 is offered as a separate unused choice,
        /// the same pairing UpdateUI displays. The last argument says whether the stored value at
        /// index 12 is currently 0.
        /// </summary>
        private void btnSetupCompDelay_Click( object sender , System.Windows.RoutedEventArgs e )
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 212, 1, strRange, 
                1, 250, true, 0, Res2Str("unused") , controller.recent_data[12] == 0 );
        }

        /// <summary>
        /// Same scheme as the compressor delay, reading index 13 for address 213.
        /// </summary>
        private void btnSetupHeatingDelay_Click( object sender , System.Windows.RoutedEventArgs e )
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 213, 1, strRange ,
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        /// <summary>
        /// Same scheme again, reading index 14 for address 214.
        /// </summary>
        private void btnSetupPumpDown_Click( object sender , System.Windows.RoutedEventArgs e )
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 214, 1, strRange ,
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[14] == 0);
        }

        /// <summary>
        /// The three type codes match UpdateUI's switch at 215. Choosing 1 (electrode) is what
        /// makes UpdateUI show the humidifier-current row on later frames.
        /// </summary>
        private void btnSetupHumidifierType_Click( object sender , System.Windows.RoutedEventArgs e )
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add( 0 , Res2Str("unused") );
            items.Add(1, Res2Str("electrode"));
            items.Add(2, Res2Str("heat_type"));
            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[15], 215, true, items );
        }

        /// <summary>
        /// Offers 0 as unused and 1 or 2 steps, matching the codes UpdateUI accepts at 216 before
        /// it falls back to unknown.
        /// </summary>
        private void btnSetupCoolingStep_Click( object sender , System.Windows.RoutedEventArgs e )
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, $"1{Res2Str("step")}");
            items.Add(2, $"2{Res2Str("step")}");
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[16], 216, true, items );
        }

        private void btnSetupDehumidStep_Click( object sender , System.Windows.RoutedEventArgs e )
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, $"1{Res2Str("step")}");
            items.Add(2, $"2{Res2Str("step")}");
            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[17], 217, true, items );
        }

        /// <summary>
        /// Heating offers up to five steps, so codes 0 to 5 are available, matching UpdateUI's
        /// switch at 218.
        /// </summary>
        private void btnSetupHeatingStep_Click( object sender , System.Windows.RoutedEventArgs e )
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, $"1{Res2Str("step")}");
            items.Add(2, $"2{Res2Str("step")}");
            items.Add(3, $"3{Res2Str("step")}");
            items.Add(4, $"4{Res2Str("step")}");
            items.Add(5, $"5{Res2Str("step")}");
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[18], 218, true, items );
        }

        private void btnSetupHumidStep_Click( object sender , System.Windows.RoutedEventArgs e )
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, $"1{Res2Str("step")}");
            items.Add(2, $"2{Res2Str("step")}");
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[19], 219, true, items );
        }

        /// <summary>
        /// This deviation and the three below use factor 10 and a 0.3 to 20.0 range, going through
        /// SetupControllerValue like the setpoints.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRange = Range2Str("0.3~20.0", "℃");
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 220, 10, strRange, 0.3, 20);
        }

        private void btnSetupHeatingDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRange = Range2Str("0.3~20.0", "℃");
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 221, 10, strRange, 0.3, 20);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRange = Range2Str("0.3~20.0", "%");
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 222, 10, strRange, 0.3, 20);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRange = Range2Str("0.3~20.0", "%");
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 223, 10, strRange, 0.3, 20);
        }

        /// <summary>
        /// The high-temperature alarm uses factor 10 for its tenths, with limits -45 to 70.
        /// </summary>
        private void btnSetupHiTemperWarning_Click( object sender , System.Windows.RoutedEventArgs e )
        {
            string strRange = Range2Str("-45.0~70.0", "℃");
            ParameterSetupControllerValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarning.Text, "℃", 234, 10, strRange, -45, 70);
        }

        /// <summary>
        /// Shows an error box and stops when no controller is set, which the parameterless
        /// constructor allows. Otherwise it passes address 236, the stored value at index 36, and
        /// the same 1 that UpdateUI gives SetImagePowerButton.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(236, (UInt16)controller.recent_data[36], 1);
        }

        /// <summary>
        /// Returns the view to a blank state: it stops the animation, clears the LED images,
        /// empties the text blocks and resets the power button. Each LED call passes 0 as both the
        /// value and the mask, so no flag can test as set. The mode borders and the remote-stop
        /// timer are not touched here.
        /// </summary>
        public override void InitializeUI()
        {
            //Ani
            RunAnimation(ani, false);

            //Alarm Error Code
            SetLEDForSystem(0, 0, imgWarnAirBlower);
            // The warning LEDs are reset through SetLEDForSystem, the same helper UpdateUI uses
            // for the output LEDs.
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnHumidificationCheck);
            SetLEDForSystem(0, 0, imgWarnWaterLeakCheck);
            SetLEDForSystem(0, 0, imgWarnHighTemp);
            SetLEDForSystem(0, 0, imgWarnComp3);

            SetLEDForSystem(0, 0, imgWarnHeaterCheck);
            SetLEDForSystem(0, 0, imgWarnAmpereLack);
            SetLEDForSystem(0, 0, imgWarnDrainCheck);
            SetLEDForSystem(0, 0, imgWarnOverAmpereCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyCheck);

            //Parts State
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputComp3);
            SetLEDForSystem(0, 0, imgOutputSol3);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputHumid1);
            SetLEDForSystem(0, 0, imgOutputHumid2);
            SetLEDForSystem(0, 0, imgOutputWaterSupply);
            SetLEDForSystem(0, 0, imgOutputAlarm);

            //Accum Time
            //cmp1
            UpdateTextBlock(txtComp1AccumTime, "");

            //comp2
            UpdateTextBlock(txtComp2AccumTime, "");

            //heater1
            UpdateTextBlock(txtHeater1AccumTime, "");

            //heater2 
            UpdateTextBlock(txtHeater2AccumTime, "");

            //heater3
            UpdateTextBlock(txtHeater3AccumTime, "");

            //heater4
            UpdateTextBlock(txtHeater4AccumTime, "");

            //humid1
            UpdateTextBlock(txtHumid1AccumTime, "");

            //humid2
            UpdateTextBlock(txtHumid2AccumTime, "");

            //cooling proportion
            UpdateTextBlock(txtCoolingProportion, "");	//txtCoolingProportion

            //temperature Record
            UpdateTextBlock(txtTemperRecord, "");

            //humidity Record
            UpdateTextBlock(txtHumidRecord, "");

            //dehumidification Proportion
            UpdateTextBlock(txtDehumidProportion, "");

            //当前温度
            UpdateTextBlock(curTemper, "");

            //当前湿度
            UpdateTextBlock(curHumid, "");

            //喷雾湿度电流
            UpdateTextBlock(curHumidCurrent, "");

            //Setup
            //temperature setting
            UpdateTextBlock(txtSetupTemper, "");

            //humidity setting
            UpdateTextBlock(txtSetupHumid, "");

            //cooling deviation
            UpdateTextBlock(txtSetupCoolingDeviation, "");

            //heating deviation
            UpdateTextBlock(txtSetupHeatingDeviation, "");

            //humidify deviation
            UpdateTextBlock(txtSetupHumidifyDeviation, "");

            //dehumidify	deviation
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");

            //power cut return
            UpdateTextBlock(txtSetupPowerCutReturn, "");

            //stop delay
            UpdateTextBlock(txtSetupStopDelay, "");

            //compressor alarm
            UpdateTextBlock(txtSetupCompAlarm, "");

            //temper deviation
            UpdateTextBlock(txtSetupTemperDeviation, "");

            //humid deviation
            UpdateTextBlock(txtSetupHumidDeviation, "");

            //current deviation
            UpdateTextBlock(txtSetupAmpereDeviation, "");

            //voltage level
            UpdateTextBlock(txtSetupVoltage, "");

            //setup capacity
            UpdateTextBlock(txtSetupSetupCapacity, "");

            //drain count
            UpdateTextBlock(txtSetupDrainCount, "");

            //compressor operating time
            UpdateTextBlock(txtSetupCompDelay, "");

            //heating operating time
            UpdateTextBlock(txtSetupHeatingDelay, "");

            //pump down
            UpdateTextBlock(txtSetupPumpDown, "");

            //humidifier type
            UpdateTextBlock(txtSetupHumidifierType, "");

            //cooling step
            UpdateTextBlock(txtSetupCoolingStep, "");

            //dehumid step
            UpdateTextBlock(txtSetupDehumidStep, "");

            //heating step
            UpdateTextBlock(txtSetupHeatingStep, "");

            //humid step
            UpdateTextBlock(txtSetupHumidStep, "");

            //high temper warning
            UpdateTextBlock(txtSetupHiTemperWarning, "");

            //System Protocol...
            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
