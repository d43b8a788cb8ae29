/*
 * Displays and edits the state of one air-conditioning controller in a WPF view. UpdateUI takes a
 * raw data frame, reads 16-bit registers by address (200 to 282) through the Util.CalAddress
 * helpers, and turns them into text, LED images, border styles and named animations. The click
 * handlers open base-class setup dialogs that write one register back. Each passes the same
 * address, a scale factor that mirrors UpdateUI's display scaling, and a cached value from
 * controller.recent_data, whose index in every handler here is the register address minus 200 (255
 * → recent_data[55]). The dehumidification type at 275 is shared state: UpdateUI stores it in
 * current_dehumi_type before it decodes the step at 230. Two one-second timers blink the
 * remote-stop and halon-stop texts while their status bits are set, and InitializeUI blanks the
 * view back to an empty, all-off state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AirCon_GarvitecCoolingV351.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AirCon_GarvitecCoolingV351 : BaseDetailView
    {
        /// <summary>
        /// Builds the view with no controller assigned here. imgPower_MouseUp reports an error in
        /// that case, but the other handlers read controller.recent_data directly.
        /// </summary>
        public DV_AirCon_GarvitecCoolingV351()
        {
            InitializeComponent();
            // Init must follow InitializeComponent, because it looks up styles in Resources, which
            // the XAML fills in.
            Init();
        }
        public DV_AirCon_GarvitecCoolingV351(Common.Controller ctrl)
        {
            InitializeComponent();
            // The controller is stored before Init runs; Init itself does not use it.
            controller = ctrl;

            // Writes the controller's name into the header text block once; UpdateUI never changes
            // it.
            UpdateTextBlock(txtDetailController, ctrl.Name);
            Init();
        }

        /// <summary>
        /// Mirrors the code in register 275. UpdateUI maps 1 and 2 to the two types and every other
        /// value to NONE.
        /// </summary>
        enum DEHUMI_TYPE
        {
            NONE = 0,
            COOLING_DEHUMI = 1,
            HEATING_DEHUMI = 2,
        }
        /// <summary>
        /// Set on every UpdateUI call from register 275. It decides which step table decodes
        /// register 230, and which label describes the dehumidification type.
        /// </summary>
        DEHUMI_TYPE current_dehumi_type;
        /// <summary>
        /// Blinks txtRemoteStop while bit 0 of register 276 is set; UpdateUI starts and stops it.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// Blinks txtHaronStop while bit 0 of register 277 is set, in the same way as the
        /// remote-stop timer.
        /// </summary>
        DispatcherTimer tFlickerHaronStop;
        /// <summary>
        /// Border styles for the cooling/heating/humid/dehumid indicators. They come from Resources
        /// in Init and are applied by SetAirConStateCall.
        /// </summary>
        Style AirConOnStyle = null;
        Style AirConOffStyle = null;

        /// <summary>
        /// Creates the two blink timers, caches the indicator styles and resets the
        /// dehumidification type. The constructors call it once, after InitializeComponent.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            // A one-second interval makes each Tick flip the text's visibility, so one full blink
            // (shown plus hidden) takes two seconds.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            // Stops the timer when the view leaves the visual tree. If the view is shown again,
            // the next UpdateUI restarts the timer as long as the stop bit is still set.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            tFlickerHaronStop = new DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += tFlickerHaronStop_Tick;
            Unloaded += (s, e) => tFlickerHaronStop.Stop();

            // The as-cast yields null when a key is missing. SetAirConStateCall would then assign
            // a null Style, and the border would fall back to its default look.
            AirConOnStyle = Resources["AirConStateON"] as Style;
            AirConOffStyle = Resources["AirConStateOFF"] as Style;

            // Starts as NONE until the first frame arrives, so the dehumidification step shows as
            // unused before any data.
            current_dehumi_type = DEHUMI_TYPE.NONE;
        }

        /// <summary>
        /// Decodes one data frame into the whole view. The order matters in one place: register 275
        /// must be read into current_dehumi_type before the dehumidification step at 230 is
        /// decoded. A null or empty frame leaves every control unchanged.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Scratch variables reused for every register. Signed values are read into i16,
            // unsigned ones into u16, and s holds the text to display.
            Int16 i16;
            UInt16 u16;
            String s;

            //side dehumidification
            bool bUseSideDehumidification = false;
            // Registers 235 to 237 assign the three analog outputs. If any of them is 3 (the
            // air-blow proportional choice), the air-blowing output setting button is shown. The
            // IgnoreHighBit reader is used, the same reader as the AO labels below.
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 235) == 3 // iar blow
                || Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 236) == 3 // iar blow
                || Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 237) == 3) // iar blow
                bUseSideDehumidification = true;

            if (bUseSideDehumidification)
                ShowControl(btnSetupAirBlowingOut, true);
            else
                ShowControl(btnSetupAirBlowingOut, false);

            //dehumi type
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 275);
            // Read early because the dehumidification step block further down depends on it.
            // Example: raw 2 selects the heating table, where step codes go up to 6.
            if (u16 == 1) current_dehumi_type = DEHUMI_TYPE.COOLING_DEHUMI;
            else if (u16 == 2) current_dehumi_type = DEHUMI_TYPE.HEATING_DEHUMI;
            else current_dehumi_type = DEHUMI_TYPE.NONE;


            //set temper
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            // Temperatures are signed tenths of a degree. Raw 235 shows "23.5℃", and raw -200
            // shows "-20.0℃".
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", i16 * 0.1));

            //set humid
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            // Humidity set point in tenths of a percent. Raw 555 shows "55.5%".
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", i16 * 0.1));

            //set cooling deviation
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 202);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", i16 * 0.1));

            //set heating deviation
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", i16 * 0.1));

            //set humidifying deviation
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 204);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", i16 * 0.1));

            //set dehumidifying deviation
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 205);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", i16 * 0.1));

            //power off return delay
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 206);
            // For the delay registers, 0 means the function is off and shows the localized
            // "unused". Any other value is a count of seconds, e.g. 30 shows "30" followed by the
            // localized seconds suffix.
            if (u16 == 0) UpdateTextBlock(txtSetupPowerCutReturn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupPowerCutReturn, string.Format("{0}{1}", u16, Res2Str("sec")));

            //stop delay
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 207);
            // Same rule for the stop delay at 207. Its setup dialog treats 0 as the matching
            // "unused" value.
            if (u16 == 0) UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", u16, Res2Str("sec")));

            //cooling delay
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, s);

            // Heating delay (209) and pump-down (210) below follow the same 0 = unused rule as the
            // cooling delay at 208.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 209);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 210);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, s);

            // Low-temperature stop for dehumidification, signed tenths of a degree, with no
            // "unused" case.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            UpdateTextBlock(txtSetupDehumiLowTempStop, string.Format("{0:F1}℃", i16 * 0.1));

            //language setting
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            // Any nonzero code shows "English". The setup list only offers 0 and 1.
            if (u16 == 0) s = Res2Str("korean");
            else s = "English";
            UpdateTextBlock(txtSetupLanguage, s);

            //temper correction
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            // The correction offsets at 213 to 215 are signed tenths, so raw -15 shows "-1.5℃".
            UpdateTextBlock(txtSetupTemperCorrection, string.Format("{0:F1}℃", i16 * 0.1));

            //humid correction
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", i16 * 0.1));

            //amper correction
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            // Current correction in tenths of an ampere.
            UpdateTextBlock(txtSetupAmperCorrection, string.Format("{0:F1}A", i16 * 0.1));

            //fault detetion
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            // Registers 216 to 223 are fault-detection delays per input (remote, halon, blower,
            // compressors, heater, humidifier, exhaust fan). Each follows the 0 = unused rule, and
            // each has a matching setup handler with the same 1 to 250 range.
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtADSetupRemote, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtADSetupHalon, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtADSetupAirBlower, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtADSetupComp1, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtADSetupComp2, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtADSetupHeating, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtADSetupHumi, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtADSetupExaustFan, s);

            //remote stop point
            int nAddrBitPos = Util.CalAddress.mGetConverterAddressPos(224);
            // Register 224 holds contact polarity flags. The byte at pos+1 carries the first eight
            // inputs (bits 0 to 7), and the byte at pos+0 carries the two water-level inputs. A
            // set bit shows "N.C", a clear one "N.O"; e.g. 0x05 at pos+1 marks remote and air
            // blower as N.C.
            UpdateTextBlock(txtCPRemote, (data[nAddrBitPos + 1] & (1 << 0)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHalon, (data[nAddrBitPos + 1] & (1 << 1)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPAirBlower, (data[nAddrBitPos + 1] & (1 << 2)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp1, (data[nAddrBitPos + 1] & (1 << 3)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp2, (data[nAddrBitPos + 1] & (1 << 4)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHeating, (data[nAddrBitPos + 1] & (1 << 5)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHumidification, (data[nAddrBitPos + 1] & (1 << 6)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWl, (data[nAddrBitPos + 1] & (1 << 7)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWaterlevel1, (data[nAddrBitPos + 0] & (1 << 0)) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWaterlevel2, (data[nAddrBitPos + 0] & (1 << 1)) > 0 ? "N.C" : "N.O");

            //set voltage
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            // Voltage codes 0 to 3 map to the four supply voltages. These are the same codes the
            // voltage setup list writes back.
            if (u16 == 0) s = "220V";
            else if (u16 == 1) s = "380V";
            else if (u16 == 2) s = "400V";
            else if (u16 == 3) s = "440V";
            UpdateTextBlock(txtSetupVoltage, s);

            //set capacity
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            // Capacity is a plain integer in kilograms with no scaling, which matches factor 1 in
            // its setup handler.
            UpdateTextBlock(txtSetupCapacity, string.Format("{0}{1}", i16, "Kg"));

            //set drain count
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            // Drain count is an unscaled integer with a localized count suffix.
            UpdateTextBlock(txtSetupDrainCount, string.Format("{0}{1}", i16, Res2Str("count")));

            //set humidifier type
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            // Only 2 is shown as the heat type; every other value, including 1, is shown as
            // electrode. The setup list offers 1 and 2.
            if (u16 == 2) s = Res2Str("heat_type");
            else s = Res2Str("electrode");     //전극식
            UpdateTextBlock(txtSetupHumidType, s);

            //set cooling step
            u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 229);
            // Cooling step: 0 is unused, 1 and 2 are step counts shown as "1"/"2" plus the step
            // suffix, 3 is proportional, and anything else shows "unknown".
            switch (u16)
            {
                case 0:
                    s = Res2Str("unused");
                    break;
                case 1:
                case 2:
                    s = string.Format("{0}{1}", u16, Res2Str("step"));
                    break;
                case 3:
                    s = Res2Str("proportion");
                    break;
                default:
                    s = "unknown";
                    break;
            }
            UpdateTextBlock(txtSetupCoolingStep, s);

            //set dehumid step
            if (current_dehumi_type == DEHUMI_TYPE.NONE)
            {
                // With no dehumidification type, register 230 is not read at all and the step
                // shows as unused whatever it holds.
                s = Res2Str("unused");
            }
            else if (current_dehumi_type == DEHUMI_TYPE.COOLING_DEHUMI)
            {
                // Cooling dehumidification uses the same 0 to 3 table as the cooling step.
                u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 230);
                switch (u16)
                {
                    case 0:
                        s = Res2Str("unused");
                        break;
                    case 1:
                    case 2:
                        s = string.Format("{0}{1}", u16, Res2Str("step"));
                        break;
                    case 3:
                        s = Res2Str("proportion");
                        break;
                    default:
                        s = "unknown";
                        break;
                }
            }
            else if (current_dehumi_type == DEHUMI_TYPE.HEATING_DEHUMI)
            {
                // Heating dehumidification uses the heating-step table: 1 to 5 are steps and 6 is
                // proportional. The same raw 3 therefore reads "proportion" under cooling but "3
                // step" here.
                u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 230);
                switch (u16)
                {
                    case 0:
                        s = Res2Str("unused");
                        break;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        s = string.Format("{0}{1}", u16, Res2Str("step"));
                        break;
                    case 6:
                        s = Res2Str("proportion");
                        break;
                    default:
                        s = "unknown";
                        break;
                }
            }
            UpdateTextBlock(txtSetupDehumidStep, s);

            //set heating step
            u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 231);
            // Heating step allows up to five stages, with 6 as proportional control.
            switch (u16)
            {
                case 0:
                    s = Res2Str("unused");
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    s = string.Format("{0}{1}", u16, Res2Str("step"));
                    break;
                case 6:
                    s = Res2Str("proportion");
                    break;
                default:
                    s = "unknown";
                    break;
            }
            UpdateTextBlock(txtSetupHeatingStep, s);

            //set humid step
            u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 232);
            // Humidifier step uses the short 0 to 3 table, like the cooling step.
            switch (u16)
            {
                case 0:
                    s = Res2Str("unused");
                    break;
                case 1:
                case 2:
                    s = string.Format("{0}{1}", u16, Res2Str("step"));
                    break;
                case 3:
                    s = Res2Str("proportion");     //비례식
                    break;
                default:
                    s = "unknown";
                    break;
            }
            UpdateTextBlock(txtSetupHumidStep, s);

            //cooling shift
            u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 233);
            // 0 is sequential switching and 1 is integral shift. The same pair is used for the
            // heating (234) and humidifier (252) shift registers.
            if (u16 == 0) s = Res2Str("sequencial_switching");
            else if (u16 == 1) s = Res2Str("integral_shift");
            else s = "unknown";
            UpdateTextBlock(txtSetupCoolingShifting, s);

            //heating shift
            u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 234);
            if (u16 == 0) s = Res2Str("sequencial_switching");
            else if (u16 == 1) s = Res2Str("integral_shift");
            else s = "unknown";
            UpdateTextBlock(txtSetupHeatingShifting, s);

            //AO1
            u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 235);
            // Assignment of analog output 1. Code 3 is also what enables the air-blowing button at
            // the top of this method.
            if (u16 == 0) s = Res2Str("cooling_prop");
            else if (u16 == 1) s = Res2Str("heating_prop");
            else if (u16 == 2) s = Res2Str("humi_prop");
            else if (u16 == 3) s = Res2Str("air_blow_prop");
            else if (u16 == 4) s = Res2Str("temper_prop");
            else if (u16 == 5) s = Res2Str("humidity_prop");
            else s = "unknown";
            // The same text goes into the setup field and the label beside the live AO1 percentage
            // (register 272), so the live value is named by its current assignment.
            UpdateTextBlock(txtSetupAO1Prop, s); UpdateTextBlock(txtAO1Name, s);

            //AO2
            u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 236);
            if (u16 == 0) s = Res2Str("cooling_prop");
            else if (u16 == 1) s = Res2Str("heating_prop");
            else if (u16 == 2) s = Res2Str("humi_prop");
            else if (u16 == 3) s = Res2Str("air_blow_prop");
            else if (u16 == 4) s = Res2Str("temper_prop");        //온도비례
            else if (u16 == 5) s = Res2Str("humidity_prop");    //습도비례
            else s = "unknown";
            UpdateTextBlock(txtSetupAO2Prop, s); UpdateTextBlock(txtAO2Name, s);

            //AO3
            u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 237);
            if (u16 == 0) s = Res2Str("cooling_prop");
            else if (u16 == 1) s = Res2Str("heating_prop");
            else if (u16 == 2) s = Res2Str("humi_prop");
            else if (u16 == 3) s = Res2Str("air_blow_prop");
            else if (u16 == 4) s = Res2Str("temper_prop");
            else if (u16 == 5) s = Res2Str("humidity_prop");
            else s = "unknown";
            UpdateTextBlock(txtSetupAO3Prop, s); UpdateTextBlock(txtAO3Name, s);

            //comp1 accum
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            // Running-hour counters 238 to 246 are unscaled unsigned values in hours.
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            //comp2 accum
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            //heat1 accum
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            //heat2 accum
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            //heat3 accum
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 242);
            UpdateTextBlock(txtHeater3AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            //heat4 accum
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 243);
            UpdateTextBlock(txtHeater4AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            //heat5 accum
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            UpdateTextBlock(txtHeater5AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            //humid1 accum
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);
            UpdateTextBlock(txtHumid1AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            //humid2 accum
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);
            UpdateTextBlock(txtHumid2AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            //set high temper
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 247);
            // For high/low temperature alarms, -201 is the "unused" marker, one tenth below the
            // -20.0 minimum the setup dialog accepts. Any other value is shown in tenths of a
            // degree.
            if (i16 == -201) UpdateTextBlock(txtSetupHighTemper, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHighTemper, string.Format("{0:F1}℃", i16 * 0.1));

            //set high humidi
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            // For humidity alarms, 0 is the "unused" marker; the setup dialog's minimum is 0.1.
            if (i16 == 0) UpdateTextBlock(txtSetupHighHumi, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHighHumi, string.Format("{0:F1}%", i16 * 0.1));

            //set low temper
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            if (i16 == -201) UpdateTextBlock(txtSetupLowTemper, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLowTemper, string.Format("{0:F1}℃", i16 * 0.1));

            //set low humidi
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            if (i16 == 0) UpdateTextBlock(txtSetupLowHumi, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLowHumi, string.Format("{0:F1}%", i16 * 0.1));

            //set humidifying on cooling
            u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 251);
            // Humidifying during cooling is a 0/1 switch; other codes show "unknown".
            switch (u16)
            {
                case 0:
                    s = Res2Str("unused");
                    break;
                case 1:
                    s = Res2Str("used");
                    break;
                default:
                    s = "unknown";
                    break;
            }
            UpdateTextBlock(txtSetupHumiOnCooling, s);

            //set humidifier shifting
            u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 252);
            if (u16 == 0) s = Res2Str("sequencial_switching");
            else if (u16 == 1) s = Res2Str("integral_shift");
            else s = "unknown";
            UpdateTextBlock(txtSetupHumiShifting, s);

            //set humidifier control delay
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            // Humidifier control delay follows the 0 = unused rule of the other delays.
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumiDelay, s);

            //set dehumi stop high temper
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            // High-temperature stop for dehumidification, in tenths of a degree. Its setup range
            // tops out at 80.0 rather than 85.0.
            UpdateTextBlock(txtSetupDehumiHighTempStop, string.Format("{0:F1}℃", i16 * 0.1));

            //power onoff
            nAddrBitPos = Util.CalAddress.mGetConverterAddressPos(255);
            // Register 255 packs several flags in its pos+1 byte: bit 0 is power (mask 0x01 here),
            // bits 1 to 4 drive the four mode indicators, and bit 7 is time clear.
            SetImagePowerButton(imgPower, data[nAddrBitPos + 1], 0x01);

            //air con state
            if ((data[nAddrBitPos + 1] & (1 << 1)) > 0) SetAirConState(bdCooing, true);
            else SetAirConState(bdCooing, false);

            // Bits 2, 3 and 4 of the same byte light the heating, humidifying and dehumidifying
            // borders. The cooling border uses bit 1.
            if ((data[nAddrBitPos + 1] & (1 << 2)) > 0) SetAirConState(bdHeating, true);
            else SetAirConState(bdHeating, false);

            if ((data[nAddrBitPos + 1] & (1 << 3)) > 0) SetAirConState(bdHumid, true);
            else SetAirConState(bdHumid, false);

            if ((data[nAddrBitPos + 1] & (1 << 4)) > 0) SetAirConState(bdDeHumid, true);
            else SetAirConState(bdDeHumid, false);

            //time clear
            nAddrBitPos = Util.CalAddress.mGetConverterAddressPos(255);
            // Position 255 is recomputed here, which gives the same offset as above.
            UpdateTextBlock(txtTimeclear, (data[nAddrBitPos + 1] & (1 << 7)) > 0 ? "ON" : "OFF");

            //warning airconditioner
            nAddrBitPos = Util.CalAddress.mGetConverterAddressPos(256);

            // Warnings at register 256: bits 0x01 to 0x80 of pos+1 cover blower, compressors,
            // sensors, leak and temperature limits, and bits 0x01 and 0x02 of pos+0 cover low and
            // high humidity.
            SetLEDForWarning(data[nAddrBitPos + 1], 0x01, imgWarnAirBlower);
            SetLEDForWarning(data[nAddrBitPos + 1], 0x02, imgWarnComp1);
            SetLEDForWarning(data[nAddrBitPos + 1], 0x04, imgWarnComp2);
            SetLEDForWarning(data[nAddrBitPos + 1], 0x08, imgWarnTemperSensor);
            SetLEDForWarning(data[nAddrBitPos + 1], 0x10, imgWarnHumidSensor);
            SetLEDForWarning(data[nAddrBitPos + 1], 0x20, imgWarnwaterleak);
            SetLEDForWarning(data[nAddrBitPos + 1], 0x40, imgWarnLowTemper);
            SetLEDForWarning(data[nAddrBitPos + 1], 0x80, imgWarnHighTemper);
            SetLEDForWarning(data[nAddrBitPos + 0], 0x01, imgWarnLowHumi);
            SetLEDForWarning(data[nAddrBitPos + 0], 0x02, imgWarnHighHumi);

            //warning heater
            nAddrBitPos = Util.CalAddress.mGetConverterAddressPos(257);

            // Heater and humidifier warnings at register 257 use only the pos+1 byte.
            SetLEDForWarning(data[nAddrBitPos + 1], 0x01, imgWarnHeater);
            SetLEDForWarning(data[nAddrBitPos + 1], 0x02, imgWarnCurrentSensorE);
            SetLEDForWarning(data[nAddrBitPos + 1], 0x04, imgWarnDrainCheck3E);
            SetLEDForWarning(data[nAddrBitPos + 1], 0x08, imgWarnHumidifierOverCurrentE);
            SetLEDForWarning(data[nAddrBitPos + 1], 0x10, imgWarnWaterSupplyP);
            SetLEDForWarning(data[nAddrBitPos + 1], 0x20, imgWarnWaterLevelConnectCheckP);
            SetLEDForWarning(data[nAddrBitPos + 1], 0x40, imgWarnWaterSupplyE);
            SetLEDForWarning(data[nAddrBitPos + 1], 0x80, imgWarnHumidifier);


            //operation system
            nAddrBitPos = Util.CalAddress.mGetConverterAddressPos(265) + 1;

            // Output states at register 265, from its pos+1 byte only. 0x01 is the blower,
            // 0x02/0x04 are solenoid 1/compressor 1, 0x08/0x10 are solenoid 2/compressor 2, and
            // 0x20 to 0x80 are heaters 1 to 3.
            SetLEDForSystem(data[nAddrBitPos], 0x01, imgOutputAirBlower);
            SetLEDForSystem(data[nAddrBitPos], 0x02, imgOutputSol1);
            SetLEDForSystem(data[nAddrBitPos], 0x04, imgOutputComp1);
            SetLEDForSystem(data[nAddrBitPos], 0x08, imgOutputSol2);
            SetLEDForSystem(data[nAddrBitPos], 0x10, imgOutputComp2);
            SetLEDForSystem(data[nAddrBitPos], 0x20, imgOutputHeater1);
            SetLEDForSystem(data[nAddrBitPos], 0x40, imgOutputHeater2);
            SetLEDForSystem(data[nAddrBitPos], 0x80, imgOutputHeater3);

            // The blower bit drives three animations together: blower, exhaust and intake airflow.
            if ((data[nAddrBitPos] & 0x01) > 0)     //AIR BLOW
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

            // The evaporator runs if either cycle has its solenoid or compressor on. 0x06 is
            // Sol1|Comp1 and 0x18 is Sol2|Comp2, so a byte of 0x08 turns the evaporator on through
            // the second branch.
            if ((data[nAddrBitPos] & 0x06) > 0)     //CYCLE1
                UpdateAnimation(ani, "Evaporator", true);
            else if ((data[nAddrBitPos] & 0x18) > 0)    //CYCLE2
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Each cycle's pipe follows the same masks. With 0x08, Cycle2Pipe runs and Cycle1Pipe
            // stops.
            if ((data[nAddrBitPos] & 0x06) > 0)     //CYCLE1
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);

            if ((data[nAddrBitPos] & 0x18) > 0)     //CYCLE2
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);

            // Solenoid valves follow their single bits, independent of the compressor bits.
            if ((data[nAddrBitPos] & 0x02) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);

            if ((data[nAddrBitPos] & 0x08) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);

            // The compressor bit drives the compressor, condenser and condenser-fan animations of
            // its cycle together. A solenoid alone (0x08) leaves them stopped.
            if ((data[nAddrBitPos] & 0x04) > 0)     //CYCLE1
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

            if ((data[nAddrBitPos] & 0x10) > 0)     //CYCLE2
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

            // Register 266 carries the remaining outputs in its pos+1 byte. nAddrBitPos still
            // points at 265, because the heater animation below needs both bytes.
            int nAddrBitPos2 = Util.CalAddress.mGetConverterAddressPos(266) + 1;

            SetLEDForSystem(data[nAddrBitPos2], 0x01, imgOutputHeater4);
            SetLEDForSystem(data[nAddrBitPos2], 0x02, imgOutputHeater5);
            SetLEDForSystem(data[nAddrBitPos2], 0x04, imgOutputHumid1);
            SetLEDForSystem(data[nAddrBitPos2], 0x08, imgOutputHumid2);
            SetLEDForSystem(data[nAddrBitPos2], 0x10, imgOutputWaterSupply);
            SetLEDForSystem(data[nAddrBitPos2], 0x20, imgOutputDrain);
            SetLEDForSystem(data[nAddrBitPos2], 0x40, imgOutputAlarm);

            // 0x0C covers both humidifier bits, so either one running shows the steam animation.
            if ((data[nAddrBitPos2] & 0x0C) > 0)     //HUMI1 or HUMI2
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);

            // Heaters 1 to 3 live in register 265 (0x20, 0x40, 0x80) and heaters 4 and 5 in
            // register 266 (0x01, 0x02). Any one of the five starts the heater animation.
            if ((data[nAddrBitPos] & 0x20) > 0 || (data[nAddrBitPos] & 0x40) > 0 || (data[nAddrBitPos] & 0x80) > 0 || (data[nAddrBitPos2] & 0x01) > 0 || (data[nAddrBitPos2] & 0x02) > 0) //HEAT1 or HEAT2 or HEAT3 or HEAT4 or HEAT5
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            //AUX INPUT
            nAddrBitPos = Util.CalAddress.mGetConverterAddressPos(267) + 1;
            // Auxiliary inputs: register 267 holds remote and halon in bits 0 and 1, and register
            // 268 holds the eight other inputs.
            SetLEDForSystem(data[nAddrBitPos], 0x01, imgInputRemote);
            SetLEDForSystem(data[nAddrBitPos], 0x02, imgInputHalon);

            nAddrBitPos = Util.CalAddress.mGetConverterAddressPos(268) + 1;
            SetLEDForSystem(data[nAddrBitPos], 0x01, imgInputAirBlower);
            SetLEDForSystem(data[nAddrBitPos], 0x02, imgInputComp1);
            SetLEDForSystem(data[nAddrBitPos], 0x04, imgInputComp2);
            SetLEDForSystem(data[nAddrBitPos], 0x08, imgInputHeater);
            SetLEDForSystem(data[nAddrBitPos], 0x10, imgInputHumidifier);
            SetLEDForSystem(data[nAddrBitPos], 0x20, imgInputWaterleak);
            SetLEDForSystem(data[nAddrBitPos], 0x40, imgInputLWL);
            SetLEDForSystem(data[nAddrBitPos], 0x80, imgInputFWL);

            //current temper/humid
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 269);
            // Live readings 269 to 271 are signed tenths: temperature, humidity and humidifier
            // current.
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", i16 * 0.1));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 270);
            UpdateTextBlock(curHumid, string.Format("{0:F1}%", i16 * 0.1));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 271);
            UpdateTextBlock(curHumidCurrent, string.Format("{0:F1}A", i16 * 0.1));

            // Live analog outputs 272 to 274 are unscaled percentages.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 272);
            UpdateTextBlock(txtAO1, string.Format("{0}%", u16));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 273);
            UpdateTextBlock(txtAO2, string.Format("{0}%", u16));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            UpdateTextBlock(txtAO3, string.Format("{0}%", u16));

            //dehumi type
            if (current_dehumi_type == DEHUMI_TYPE.COOLING_DEHUMI) UpdateTextBlock(txtSetupDehumiType, Res2Str("cooling_defrost"));
            else if (current_dehumi_type == DEHUMI_TYPE.HEATING_DEHUMI) UpdateTextBlock(txtSetupDehumiType, Res2Str("heating_defrost"));
            else UpdateTextBlock(txtSetupDehumiType, Res2Str("unused"));

            //remote stop
            nAddrBitPos = Util.CalAddress.mGetConverterAddressPos(276) + 1;
            // When the remote-stop bit is set, the timer is started only if it is not already
            // running, and it then blinks the text.
            if ((data[nAddrBitPos] & 1) > 0)
            {
                if (!tFlickerRemoteStop.IsEnabled) tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // Clearing the bit stops the timer and hides the text, so it cannot stay visible
                // from the middle of a blink.
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            nAddrBitPos = Util.CalAddress.mGetConverterAddressPos(277) + 1;
            // Halon stop at register 277 follows the same start/stop and hide rule with its own
            // timer.
            if ((data[nAddrBitPos] & 1) > 0)
            {
                if (!tFlickerHaronStop.IsEnabled) tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }

            // Registers 278 and 279 are shown as raw seconds. Unlike the setup delays at 206 and
            // 207, a 0 here is not replaced with "unused".
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            UpdateTextBlock(txtOutageRecovery, string.Format("{0}{1}", u16, Res2Str("sec")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            UpdateTextBlock(txtStopDelay, string.Format("{0}{1}", u16, Res2Str("sec")));


            //operation mode
            u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 280);
            // Operation mode codes 0 to 4, matching the list in btnSetupOPMode_Click.
            if (u16 == 0) UpdateTextBlock(txtSetupOPMode, Res2Str("isothermal_isohumidity"));
            else if (u16 == 1) UpdateTextBlock(txtSetupOPMode, Res2Str("cooling_mode"));
            else if (u16 == 2) UpdateTextBlock(txtSetupOPMode, Res2Str("heating_mode"));
            else if (u16 == 3) UpdateTextBlock(txtSetupOPMode, Res2Str("dehumi_mode"));
            else if (u16 == 4) UpdateTextBlock(txtSetupOPMode, Res2Str("air_blow_mode"));
            else UpdateTextBlock(txtSetupOPMode, "unknown");
            
            //air blow out
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);
            // Air blowing output and damper output (281, 282) are unscaled percentages with a 0 to
            // 100 setup range.
            UpdateTextBlock(txtSetupAirBlowingOut, string.Format("{0}%", u16));

            //damper out
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 282);
            UpdateTextBlock(txtSetupDamperOut, string.Format("{0}%", u16));
        }

        /// <summary>
        /// Power click handler. It is the only handler here that checks for a missing controller
        /// before reading recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Passes the cached value of register 255 (recent_data[55]) with the power mask 0x01,
            // so only the power bit of that flag register is targeted.
            SetupChangePowerValue(255, (ushort)controller.recent_data[55], 0x01);	//0x01: aircon, 0x80: time clear
        }

        private void btnTimeclear_Click(object sender, RoutedEventArgs e)
        {
            // Time clear is bit 7 of register 255, so the list values are 0 and 0x80 rather than 0
            // and 1.
            ListValueItems items = new ListValueItems();
            items.Add(0, "OFF");
            items.Add((int)0x80, "ON");

            SetupControllerListValue(Res2Str("time_clear"), controller.recent_data[55], 255, true, items);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Factor 10 mirrors the ×0.1 display scaling of register 200, so the entered degrees
            // and the raw tenths differ by that factor. The limits -20 and 85 match the range
            // text.
            string range = Range2Str("-20.0~85.0", "℃");
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, range, (double)-20, (double)85);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.0~99.9", "%");
            // Humidity set point: register 201, factor 10, limits 0 to 99.9.
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 201, 10, range, (double)0, (double)99.9);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~5.0", "℃");
            // Cooling and heating deviations share a 0.1 to 5.0 range, in tenths like the display.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 202, 10, range, (double)0.1, (double)5);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~5.0", "℃");
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 203, 10, range, (double)0.1, (double)5);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~9.9", "%");
            // Humidify and dehumidify deviations allow up to 9.9 percent.
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 204, 10, range, (double)0.1, (double)9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~9.9", "%");
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 205, 10, range, (double)0.1, (double)9.9);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // Accepts 1 to 250 seconds, plus one special value 0 labelled "unused", which matches
            // UpdateUI's display of register 206. The last argument tells the dialog whether the
            // cached value (recent_data[6]) is currently that special value.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 206, 1, range, 
                (double)1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // Same pattern for the stop delay at 207, using the overload that takes the clicked
            // sender instead of a title and current text.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 207, 1, range, 
                (double)1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // Cooling delay, heating delay and pump-down (208 to 210) use the same 1 to 250 range,
            // with 0 as "unused".
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 208, 1, range,
                (double)1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 209, 1, range,
                (double)1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 210, 1, range,
                (double)1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        private void btnSetupDehumiLowTempStop_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20.0~85.0", "℃");
            // Low-temperature stop uses ParameterSetupControllerValue with factor 10, in the same
            // tenths as its display.
            ParameterSetupControllerValue(Res2Str("dehumi_stop_low_temp"), txtSetupDehumiLowTempStop.Text, "℃", 211, 10, range, (double)-20, (double)85);
        }

        private void btnSetuplanguage_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("korean"));
            items.Add(1, "English");

            // Language codes 0 and 1, written to register 212.
            SetupControllerListValue(Res2Str("Language_settings"), controller.recent_data[12], 212, true, items);
        }

        private void btnSetupTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20.0~20.0", "℃");
            // Corrections 213 to 215 share a -20.0 to 20.0 range with factor 10, so a signed entry
            // like -1.5 maps back to the signed tenths that UpdateUI reads.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCorrection.Text, "℃", 213, 10, range, (double)-20, (double)20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20.0~20.0", "%");
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 214, 10, range, (double)-20, (double)20);
        }

        private void btnSetupAmperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20.0~20.0", "A");
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSetupAmperCorrection.Text, "A", 215, 10, range, (double)-20, (double)20);
        }

        private void btnADSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // Fault-detection delays 216 to 223 all use 1 to 250 seconds with 0 as "unused", and
            // read recent_data[16] to [23].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 216, 1, range,
                (double)1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        private void btnADSetupHalon_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 217, 1, range,
                (double)1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnADSetupAirBlower_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 218, 1, range,
                (double)1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnADSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 219, 1, range,
                (double)1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnADSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 220, 1, range,
                (double)1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnADSetupHeating_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 221, 1, range,
                (double)1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnADSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 222, 1, range,
                (double)1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnADSetupExaustFan_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 223, 1, range,
                (double)1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "220V");
            items.Add(1, "380V");
            items.Add(2, "400V");
            items.Add(3, "440V");

            // Voltage list codes 0 to 3 for register 225, the same mapping UpdateUI displays.
            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[25], 225, true, items);
        }

        private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            // The range text is built by hand here instead of through Range2Str. Capacity uses
            // factor 1 because it is stored in whole kilograms.
            string range = string.Format("{0}:2~45Kg", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupCapacity.Text, "Kg", 226, 1, range, (double)2, (double)45);
        }

        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:7~15{1}", Res2Str("range"), Res2Str("count"));
            // Drain count 7 to 15, unscaled.
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), 227, 1, range, (double)7, (double)15);
        }

        private void btnSetupHumidType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(1, Res2Str("electrode"));    //전극식
            items.Add(2, Res2Str("heat_type"));    //발열식

            // Offers codes 1 and 2. UpdateUI shows every code except 2 as electrode.
            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[28], 228, true, items);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));    //PI제어

            // Cooling step list 0 to 3, matching the cooling-step decoding in UpdateUI.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[29], 229, true, items);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // Decides from the cached register 275 (recent_data[75]) rather than from
            // current_dehumi_type. Both come from the same register, but this reads the
            // controller's cache at click time.
            DEHUMI_TYPE type = (DEHUMI_TYPE)controller.recent_data[75];
            if (type == DEHUMI_TYPE.COOLING_DEHUMI)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("proportion"));    //PI제어

                // Cooling dehumidification offers 0 to 3, the same table UpdateUI uses for this
                // type.
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[30], 230, true, items);
            }
            else if (type == DEHUMI_TYPE.HEATING_DEHUMI)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("step3"));
                items.Add(4, Res2Str("step4"));
                items.Add(5, Res2Str("step5"));
                items.Add(6, Res2Str("proportion"));    //PI제어

                // Heating dehumidification offers 0 to 6, with 6 as proportional, matching
                // UpdateUI's heating table.
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[30], 230, true, items);
            }
            else
            {
                // With no dehumidification type set, the step cannot be edited, and only a message
                // is shown.
                MessageBox.Show(Res2Str("not_configurable_by_dehumi_type"));
            }
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("step5"));
            items.Add(6, Res2Str("proportion"));    //PI제어

            // Heating step list 0 to 6, the same codes UpdateUI decodes for register 231.
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[31], 231, true, items);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));    //비례식

            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[32], 232, true, items);
        }

        private void btnSetupCoolingShifting_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));  //순차류
            items.Add(1, Res2Str("integral_shift"));        //일반시프트

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[33], 233, true, items);
        }

        private void btnSetupHeatingShifting_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));  //순차류
            items.Add(1, Res2Str("integral_shift"));        //일반시프트

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[34], 234, true, items);
        }

        private void btnSetupAO1Prop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("air_blow_prop"));
            items.Add(4, Res2Str("temper_prop"));       //온습도사용시-온도비례
            items.Add(5, Res2Str("humidity_prop"));     //온습도사용시-습도비례

            // The three AO handlers offer the same six assignments. Choosing 3 for any of them
            // makes UpdateUI show the air-blowing output button.
            SetupControllerListValue("AO1", controller.recent_data[35], 235, true, items);
        }

        private void btnSetupAO2Prop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("air_blow_prop"));
            items.Add(4, Res2Str("temper_prop"));       //온습도사용시-온도비례
            items.Add(5, Res2Str("humidity_prop"));     //온습도사용시-습도비례

            SetupControllerListValue("AO2", controller.recent_data[36], 236, true, items);
        }

        private void btnSetupAO3Prop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("air_blow_prop"));
            items.Add(4, Res2Str("temper_prop"));       //온습도사용시-온도비례
            items.Add(5, Res2Str("humidity_prop"));     //온습도사용시-습도비례

            SetupControllerListValue("AO3", controller.recent_data[37], 237, true, items);
        }

        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20.0~85.0", "℃");
            // High-temperature alarm: -20 to 85 in tenths, with -201 as the "unused" value,
            // matching UpdateUI's sentinel for register 247.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 247, 10, range, (double)-20, (double)85,
                true, -201, Res2Str("unused"), controller.recent_data[47] == -201);
        }

        private void btnSetupHighHumi_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.0~99.9", "%");
            // Humidity alarms take 0.1 to 99.9, with 0 kept apart as "unused", even though the
            // range text starts at 0.0.
            SetupControllerValue_SingleMatchedValue(sender, "%", 248, 10, range, (double)0.1, (double)99.9,
                true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20.0~85.0", "℃");
            // Low-temperature alarm uses the same -201 "unused" value as the high one.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 249, 10, range, (double)-20, (double)85,
                true, -201, Res2Str("unused"), controller.recent_data[49] == -201);
        }

        private void btnSetupLowHumi_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.0~99.9", "%");
            SetupControllerValue_SingleMatchedValue(sender, "%", 250, 10, range, (double)0.1, (double)99.9,
                true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHumiOnCooling_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[51], 251, true, items);
        }

        private void btnSetupHumiShifting_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));  //순차류
            items.Add(1, Res2Str("integral_shift"));        //일반시프트

            SetupControllerListValue(sender, controller.recent_data[52], 252, true, items);
        }

        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // Humidifier delay at 253: 1 to 250 seconds, with 0 as "unused".
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, range, (double)1, (double)250,
                true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupDehumiHighTempStop_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20.0~80.0", "℃");
            // Register 254 uses factor 10 and tops out at 80, not 85.
            ParameterSetupControllerValue(sender, "℃", 254, 10, range, (double)-20, (double)80);
        }

        private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));            //사용안함
            items.Add(1, Res2Str("cooling_defrost"));   //냉방제상
            items.Add(2, Res2Str("heating_defrost"));   //난방제상

            // Writing register 275 changes how the next UpdateUI decodes the dehumidification
            // step, and which list btnSetupDehumidStep_Click offers.
            SetupControllerListValue(sender, controller.recent_data[75], 275, true, items);
        }

        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("isothermal_isohumidity"));
            items.Add(1, Res2Str("cooling_mode"));
            items.Add(2, Res2Str("heating_mode"));
            items.Add(3, Res2Str("dehumi_mode"));
            items.Add(4, Res2Str("air_blow_mode"));

            // Operation mode codes 0 to 4 for register 280.
            SetupControllerListValue(sender, controller.recent_data[80], 280, true, items);
        }


        private void btnSetupAirBlowingOut_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            // This button is visible only while an AO output is assigned to air blowing. The value
            // is an unscaled percentage.
            SetupControllerValue(sender, "%", 281, 1, range, (double)0, (double)100);
        }

        private void btnSetupDamperOut_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 282, 1, range, (double)0, (double)100);
        }

        delegate void ResizeCurValuesPanelDelegate(bool bShow);
        delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Queues the style change on the border's own dispatcher with BeginInvoke, so callers need
        /// not be on that thread. The change is applied asynchronously, after the caller returns.
        /// </summary>
        private void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), bd, bAirContate);
        }

        /// <summary>
        /// Runs on the dispatcher and swaps between the two cached styles from Init.
        /// </summary>
        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate)
                bd.Style = AirConOnStyle;
            else
                bd.Style = AirConOffStyle;
        }

        /// <summary>
        /// Each tick flips visibility, so the text blinks for as long as UpdateUI keeps the timer
        /// enabled.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible) ShowControl(txtRemoteStop, false);
            else ShowControl(txtRemoteStop, true);
        }

        private void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            if (txtHaronStop.Visibility == System.Windows.Visibility.Visible) ShowControl(txtHaronStop, false);
            else ShowControl(txtHaronStop, true);
        }

        /// <summary>
        /// Returns the view to a blank, all-off state: animation stopped, indicator borders off,
        /// LEDs cleared and texts emptied. It leaves the blink timers and current_dehumi_type
        /// alone; the next UpdateUI sets them again.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            // Goes through the same dispatcher path as UpdateUI, so these resets are also applied
            // asynchronously.
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");

            // Value 0 with mask 0 has no bit set, which draws each LED in its off state. The
            // warning LEDs further down are reset the same way.
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputHeater5);
            SetLEDForSystem(0, 0, imgOutputHumid1);
            SetLEDForSystem(0, 0, imgOutputHumid2);
            SetLEDForSystem(0, 0, imgOutputWaterSupply);
            SetLEDForSystem(0, 0, imgOutputDrain);
            SetLEDForSystem(0, 0, imgOutputAlarm);

            SetLEDForSystem(0, 0, imgInputRemote);
            SetLEDForSystem(0, 0, imgInputHalon);
            SetLEDForSystem(0, 0, imgInputAirBlower);
            SetLEDForSystem(0, 0, imgInputComp1);
            SetLEDForSystem(0, 0, imgInputComp2);
            SetLEDForSystem(0, 0, imgInputHeater);
            SetLEDForSystem(0, 0, imgInputHumidifier);
            SetLEDForSystem(0, 0, imgInputWaterleak);
            SetLEDForSystem(0, 0, imgInputLWL);
            SetLEDForSystem(0, 0, imgInputFWL);

            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLowHumi);
            SetLEDForSystem(0, 0, imgWarnHighHumi);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnCurrentSensorE);
            SetLEDForSystem(0, 0, imgWarnDrainCheck3E);
            SetLEDForSystem(0, 0, imgWarnHumidifierOverCurrentE);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyP);
            SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheckP);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyE);
            SetLEDForSystem(0, 0, imgWarnHumidifier);
            SetLEDForSystem(0, 0, imgWarnwaterleak);

            // Running-hour and setup texts are cleared to empty strings rather than zero, so no
            // stale or fake reading is shown.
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
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupOPMode, "");
            UpdateTextBlock(txtSetupAirBlowingOut, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHumiDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupDehumiLowTempStop, "");
            UpdateTextBlock(txtSetupDehumiHighTempStop, "");
            UpdateTextBlock(txtSetupVoltage, "");
            UpdateTextBlock(txtSetupTemperCorrection, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupAmperCorrection, "");

            UpdateTextBlock(txtADSetupRemote, "");
            UpdateTextBlock(txtADSetupHalon, "");
            UpdateTextBlock(txtADSetupAirBlower, "");
            UpdateTextBlock(txtADSetupComp1, "");
            UpdateTextBlock(txtADSetupComp2, "");
            UpdateTextBlock(txtADSetupHeating, "");
            UpdateTextBlock(txtADSetupHumi, "");
            UpdateTextBlock(txtADSetupExaustFan, "");
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");

            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHighHumi, "");
            UpdateTextBlock(txtSetupLowHumi, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupDehumiType, "");
            UpdateTextBlock(txtSetupCoolingShifting, "");
            UpdateTextBlock(txtSetupHeatingShifting, "");
            UpdateTextBlock(txtSetupHumiShifting, "");
            UpdateTextBlock(txtSetupHumiOnCooling, "");
            UpdateTextBlock(txtSetupAO1Prop, "");
            UpdateTextBlock(txtSetupAO2Prop, "");
            UpdateTextBlock(txtSetupAO3Prop, "");
            UpdateTextBlock(txtSetupCapacity, "");
            UpdateTextBlock(txtSetupDrainCount, "");
            UpdateTextBlock(txtSetupDamperOut, "");
            UpdateTextBlock(txtSetupHumidType, "");
            UpdateTextBlock(txtSetupLanguage, "");
            UpdateTextBlock(txtTimeclear, "");
            UpdateTextBlock(txtOutageRecovery, "");
            UpdateTextBlock(txtStopDelay, "");


            // Value 0 with mask 0 shows the power button as off.
            SetImagePowerButton(imgPower, 0, 0x00);
        }
    }
}
