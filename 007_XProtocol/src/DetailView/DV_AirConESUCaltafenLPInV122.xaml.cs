/*
 * Renders one air-conditioning controller's state and settings from a raw register buffer, and
 * lets the user change those settings. UpdateUI decodes the buffer address by address through
 * CalAddress. It turns tenths into one-decimal text, turns zero (or -201 for the temperature
 * limits) into the unused label, maps codes to localized strings and maps status bits to LEDs,
 * border styles and storyboard parts. The click handlers open edit dialogs through base-class
 * helpers, passing the address, its limits and the current value cached in controller.recent_data
 * at the address minus 200. bMode, set by UpdateUI from address 275 and read by the
 * dehumidify-step click, is shared state, and so are two one-second timers that blink
 * txtRemoteStop and txtHaronStop while their settings are nonzero.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

using Util;
using Common;
using Facilities;

using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AirConESUCaltafenLPInV122.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AirConESUCaltafenLPInV122 : BaseDetailView
    {

        /// <summary>
        /// Blinks txtRemoteStop while the value read at address 276 is above zero; each one-second
        /// tick flips its visibility, so one on-off cycle takes two seconds.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// Same blinking for txtHaronStop, driven by address 277; both timers are created in Init
        /// and stopped when the view unloads.
        /// </summary>
        DispatcherTimer tFlickerHaronStop;


        /// <summary>
        /// Designer constructor: controller stays unset, so a click on the power image shows the
        /// invalid-controller message instead of sending a value.
        /// </summary>
        public DV_AirConESUCaltafenLPInV122()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Binds the view to a controller whose recent_data the setup handlers read as the current
        /// values; controllerName is written into txtDetailController.
        /// </summary>
        public DV_AirConESUCaltafenLPInV122(Controller ctrl, string controllerName)
        {
            // InitializeComponent must run before Init, which looks up the AirConStateON and
            // AirConStateOFF resources and wires timers that toggle named elements.
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();

        }

        /// <summary>
        /// Dehumidification source decoded from address 275: 1 maps to COOLING, 2 to HEATING, any
        /// other value to UNUSERD.
        /// </summary>
        enum MODE { COOLING, HEATING, UNUSERD };
        /// <summary>
        /// Written by UpdateUI and read by btnSetupDehumidStep_Click to pick the step list; before
        /// the first update it is COOLING, so an early click offers the two-step list.
        /// </summary>
        MODE bMode = MODE.COOLING;

        /// <summary>
        /// Styles for the four mode borders; Init fetches them with as, which yields null when the
        /// entry is missing or not a Style, and that null would then be assigned as the border
        /// style.
        /// </summary>
        Style AirConOnStyle = null;
        Style AirConOffStyle = null;

        /// <summary>
        /// Creates both blink timers, ties their Stop to Unloaded so they do not keep ticking after
        /// the view leaves the tree, and caches the on/off border styles for SetAirConStateCall.
        /// </summary>
        void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            // One second per visibility flip.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            tFlickerHaronStop = new DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += new EventHandler(tFlickerHaronStop_Tick);
            Unloaded += (s, e) => tFlickerHaronStop.Stop();

            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;

        }

        delegate void ResizeCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Delegate signature used to marshal ShowHumidCurrentInCurValuesPanelCall onto the panel's
        /// dispatcher.
        /// </summary>
        delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Shows or hides the humidifier-current row from any thread: on the UI thread it resizes
        /// at once, elsewhere it queues the resize with BeginInvoke and returns before the change
        /// is applied.
        /// </summary>
        void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), bShow);
        }
        /// <summary>
        /// Collapses the grid row to zero height so its slot takes no space; 45 is the height when
        /// shown.
        /// </summary>
        void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
                HumidCurrentInCurValuesPanel.Height = new GridLength(45);
            else
                HumidCurrentInCurValuesPanel.Height = new GridLength(0);
        }



        /// <summary>
        /// Decodes one poll of controller memory into the view. The sections follow address order:
        /// setpoints, delays, contact polarity, hardware options, step and mode choices, run-hour
        /// counters and alarm limits. After those come the status bits, live readings and stop
        /// flags. Besides updating controls, it also sets bMode and starts or stops the two blink
        /// timers.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {

            // A null or empty buffer leaves every control showing its previous value.
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            byte[] byte_value = new byte[2];
            int value;
            string valStr;

            // Byte offset for the bit-field sections, reassigned for each status address.
            int idx = 0;

            // Values stored in tenths: a raw 235 at address 200 shows as 23.5℃, and
            // btnSetupTemper_Click passes a scale of 10 for the same address to match.
            value = CalAddress.mGetConverterAddrToInt16(data, 200);
            valStr = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupTemper, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 201);
            valStr = string.Format("{0:F1}%", value * 0.1);
            UpdateTextBlock(txtSetupHumid, valStr);

            // The deviation addresses go through mGetConverterAddrToSByteIgnoreHighBit, not the
            // Int16 converter; the result is still shown in tenths, so a converted 15 shows as
            // 1.5℃.
            value = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 202);
            valStr = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupCoolingDeviation, valStr);

            value = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 203);
            valStr = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupHeatingDeviation, valStr);

            value = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 204);
            valStr = string.Format("{0:F1}%", value * 0.1);
            UpdateTextBlock(txtSetupHumidifyDeviation, valStr);

            value = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 205);
            valStr = string.Format("{0:F1}%", value * 0.1);
            UpdateTextBlock(txtSetupDehumidifyDeviation, valStr);

            // Zero at the delay and timer addresses is shown as the localized unused text; any
            // other value is whole seconds, so 30 gives 30 followed by the sec label.
            value = CalAddress.mGetConverterAddrToInt16(data, 206);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerCutReturn, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 207);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 208);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 209);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 210);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, valStr);

            // Unlike the surrounding delays this is a temperature in tenths with no unused case,
            // so 0 shows as 0.0℃.
            value = CalAddress.mGetConverterAddrToInt16(data, 211);
            valStr = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupDehumidLowTemper, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 212);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("sec"));
            // Halon time follows the same zero-means-unused rule as the other second values.
            UpdateTextBlock(txtSetupHalonTime, valStr);

            // Calibration offsets in tenths of their unit; negative values come through the signed
            // converter, so -15 shows as -1.5℃.
            value = CalAddress.mGetConverterAddrToInt16(data, 213);
            valStr = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupTemperCorrection, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 214);
            valStr = string.Format("{0:F1}%", value * 0.1);
            UpdateTextBlock(txtSetupHumidCorrection, valStr);


            // Current correction in tenths of an ampere.
            value = CalAddress.mGetConverterAddrToInt16(data, 215);
            valStr = string.Format("{0:F1}A", value * 0.1);
            UpdateTextBlock(txtSetupAmperCorrection, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 216);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("sec"));
            // Addresses 216 to 223 are per-input times using the same zero-means-unused rule.
            UpdateTextBlock(txtSetupRemoteTime, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 217);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupAirblowTime, valStr);


            value = CalAddress.mGetConverterAddrToInt16(data, 218);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupLP1Time, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 219);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupComp1Time, valStr);


            value = CalAddress.mGetConverterAddrToInt16(data, 220);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupLP2Time, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 221);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupComp2Time, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 222);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingTime, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 223);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupWaterLeakTime, valStr);


            // One word of contact polarities with one bit per input: a set bit shows N.C, a clear
            // bit N.O. Bits 0 through 7 map to remote, air blower, LP1, Comp1, LP2, Comp2, heating
            // and water leak; bit 8 is not read and bit 9 is the halon input. Example: a value of
            // 0x0201 shows remote and halon as N.C and all others as N.O.
            value = CalAddress.mGetConverterAddrToInt16(data, 224);
            UpdateTextBlock(txtCPRemote, (value & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPAirblower, (value >> 1 & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPLP1, (value >> 2 & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp1, (value >> 3 & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPLP2, (value >> 4 & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp2, (value >> 5 & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHeating, (value >> 6 & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWL, (value >> 7 & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHalon, (value >> 9 & 0x01) > 0 ? "N.C" : "N.O");

            // Supply voltage code; codes outside 0 to 2 show the literal unknown, matching the
            // three entries offered by btnSetupVoltage_Click.
            value = CalAddress.mGetConverterAddrToInt16(data, 225);
            if (value == 0)
                valStr = "220V";
            else if (value == 1)
                valStr = "380V";
            else if (value == 2)
                valStr = "440V";
            else
                valStr = "unknown";
            UpdateTextBlock(txtSetupVoltage, valStr);

            // Capacity and drain count are whole numbers with no scaling.
            value = CalAddress.mGetConverterAddrToInt16(data, 226);
            valStr = string.Format("{0}㎏", value);
            UpdateTextBlock(txtSetupCapacity, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 227);
            valStr = string.Format("{0}{1}", value, Res2Str("count"));
            UpdateTextBlock(txtSetupDrainCount, valStr);


            // Only 1 is treated as electrode; 0, 2 and any other code show heat_type. The setup
            // list offers codes 1 and 2.
            value = CalAddress.mGetConverterAddrToInt16(data, 228);
            if (value == 1)
                valStr = Res2Str("electrode");
            else
                valStr = Res2Str("heat_type");
            UpdateTextBlock(txtSetupHumidType, valStr);


            // Step counts are range-checked per address: cooling accepts 1 or 2 steps, 0 is unused
            // and anything else shows unknown.
            value = CalAddress.mGetConverterAddrToInt16(data, 229);
            if (value == 0)
                valStr = Res2Str("unused");
            else if (value > 0 && value < 3)
                valStr = string.Format("{0}{1}", value, Res2Str("step"));
            else
                valStr = "unknown";
            UpdateTextBlock(txtSetupCoolingStep, valStr);


            // 275 (X) 가습제습 모드 0 (UNUSED), 1 (COOLING), 2 (HEATING)
            value = CalAddress.mGetConverterAddrToInt16(data, 275);
            // The code at 275 decides both the label and how many dehumidify steps at 230 are
            // valid: up to 2 when it is 1, up to 5 when it is 2. For example 275 = 2 with 230 = 4
            // shows 4 steps, while 275 = 1 with 230 = 4 shows unknown.
            if (value == 1)
            {
                bMode = MODE.COOLING;
                valStr = Res2Str("cooling");
                UpdateTextBlock(txtSetupDehumidType, valStr);

                value = CalAddress.mGetConverterAddrToInt16(data, 230);
                if (value == 0)
                    valStr = Res2Str("unused");
                else if (value > 0 && value < 3)
                    valStr = string.Format("{0}{1}", value, Res2Str("step"));
                else
                    valStr = "unknown";
                UpdateTextBlock(txtSetupDehumidStep, valStr);
            }
            else if (value == 2)
            {
                bMode = MODE.HEATING;
                valStr = Res2Str("heating");
                UpdateTextBlock(txtSetupDehumidType, valStr);

                value = CalAddress.mGetConverterAddrToInt16(data, 230);
                if (value == 0)
                    valStr = Res2Str("unused");
                else if (value > 0 && value < 6)
                    valStr = string.Format("{0}{1}", value, Res2Str("step"));
                else
                    valStr = "unknown";
                UpdateTextBlock(txtSetupDehumidStep, valStr);
            }
            else
            {
                // Any other code, 0 included, shows unused for both type and step without reading
                // 230.
                bMode = MODE.UNUSERD;
                valStr = Res2Str("unused");
                UpdateTextBlock(txtSetupDehumidType, valStr);
                UpdateTextBlock(txtSetupDehumidStep, Res2Str("unused"));
            }


            // Heating step accepts 1 to 5, matching the five-step list in
            // btnSetupHeatingStep_Click.
            value = CalAddress.mGetConverterAddrToInt16(data, 231);
            if (value == 0)
                valStr = Res2Str("unused");
            else if (value > 0 && value < 6)
                valStr = string.Format("{0}{1}", value, Res2Str("step"));
            else
                valStr = "unknown";
            UpdateTextBlock(txtSetupHeatingStep, valStr);


            // Humidify step has a single valid step; 2 or more shows unknown.
            value = CalAddress.mGetConverterAddrToInt16(data, 232);
            if (value == 0)
                valStr = Res2Str("unused");
            else if (value == 1)
                valStr = string.Format("{0}{1}", value, Res2Str("step"));
            else
                valStr = "unknown";
            UpdateTextBlock(txtSetupHumidStep, valStr);


            // Codes 0 and 1 choose seq_shift or integral_shift; 234 uses the same coding for
            // heating.
            value = CalAddress.mGetConverterAddrToInt16(data, 233);
            if (value == 0)
                valStr = Res2Str("seq_shift");
            else if (value == 1)
                valStr = Res2Str("integral_shift");
            else
                valStr = "unknown";
            UpdateTextBlock(txtSetupCoolingSwitching, valStr);


            value = CalAddress.mGetConverterAddrToInt16(data, 234);
            if (value == 0)
                valStr = Res2Str("seq_shift");
            else if (value == 1)
                valStr = Res2Str("integral_shift");
            else
                valStr = "unknown";
            UpdateTextBlock(txtSetupHeatingSwitching, valStr);


            // Run-hour counters for the compressors, heaters and humidifier go through the UInt16
            // converter instead of Int16 and are shown without scaling.
            value = CalAddress.mGetConverterAddrToUInt16(data, 238);
            valStr = string.Format("{0}{1}", value, Res2Str("hours"));
            UpdateTextBlock(txtComp1AccumTime, valStr);

            value = CalAddress.mGetConverterAddrToUInt16(data, 239);
            valStr = string.Format("{0}{1}", value, Res2Str("hours"));
            UpdateTextBlock(txtComp2AccumTime, valStr);


            value = CalAddress.mGetConverterAddrToUInt16(data, 240);
            valStr = string.Format("{0}{1}", value, Res2Str("hours"));
            UpdateTextBlock(txtHeater1AccumTime, valStr);

            value = CalAddress.mGetConverterAddrToUInt16(data, 241);
            valStr = string.Format("{0}{1}", value, Res2Str("hours"));
            UpdateTextBlock(txtHeater2AccumTime, valStr);


            value = CalAddress.mGetConverterAddrToUInt16(data, 242);
            valStr = string.Format("{0}{1}", value, Res2Str("hours"));
            UpdateTextBlock(txtHeater3AccumTime, valStr);

            value = CalAddress.mGetConverterAddrToUInt16(data, 243);
            valStr = string.Format("{0}{1}", value, Res2Str("hours"));
            UpdateTextBlock(txtHeater4AccumTime, valStr);

            value = CalAddress.mGetConverterAddrToUInt16(data, 244);
            valStr = string.Format("{0}{1}", value, Res2Str("hours"));
            UpdateTextBlock(txtHeater5AccumTime, valStr);

            value = CalAddress.mGetConverterAddrToUInt16(data, 245);
            valStr = string.Format("{0}{1}", value, Res2Str("hours"));
            UpdateTextBlock(txtHumidAccumTime, valStr);

            // Temperature alarm limits use -201 as the unused marker because 0 is a valid
            // temperature. -201 is one tenth below the -20.0℃ lower end, and the matching setup
            // handlers allow -20.1 so the marker can be entered.
            value = CalAddress.mGetConverterAddrToInt16(data, 247);
            if (value == -201)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupHighTemper, valStr);

            // Humidity limits use 0 as the unused marker, since their setup range starts at 0.1%.
            value = CalAddress.mGetConverterAddrToInt16(data, 248);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0:F1}%", value * 0.1);
            UpdateTextBlock(txtSetupHighHumid, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 249);
            if (value == -201)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupLowTemper, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 250);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0:F1}%", value * 0.1);
            UpdateTextBlock(txtSetupLowHumid, valStr);

            // Codes 0 and 1 only; other codes show unknown.
            value = CalAddress.mGetConverterAddrToInt16(data, 251);
            if (value == 0)
                valStr = Res2Str("unused");
            else if (value == 1)
                valStr = Res2Str("used");
            else
                valStr = "unknown";
            UpdateTextBlock(txtSetupCoolingHumid, valStr);


            // The LP unstable limit is a count of events, so it carries the count label instead of
            // seconds.
            value = CalAddress.mGetConverterAddrToInt16(data, 252);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("count"));
            UpdateTextBlock(txtSetupLPUnstableTime, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 253);
            if (value == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumiDelay, valStr);


            // Dehumidify high temperature has no unused marker and shows plain tenths.
            value = CalAddress.mGetConverterAddrToInt16(data, 254);
            valStr = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupDehumidHighTemper, valStr);


            // For bit fields the code switches to byte access: mGetConverterAddressPos gives the
            // buffer offset of the address, and the two bytes of that word are read at idx and idx
            // + 1 separately. The byte at idx + 1 of 255 drives the power image and, through bits
            // 0x02, 0x04, 0x08 and 0x10, the cooling, heating, humidify and dehumidify borders.
            idx = CalAddress.mGetConverterAddressPos(255);
            SetImagePowerButton(imgPower, data[idx + 1], 1);


            // Output은 표시정보 -> Common.Const.cs 참조
            if ((data[idx + 1] & 0x02) > 0)
                SetAirConState(bdCooing, true);
            else
                SetAirConState(bdCooing, false);

            if ((data[idx + 1] & 0x04) > 0)
                SetAirConState(bdHeating, true);
            else
                SetAirConState(bdHeating, false);

            if ((data[idx + 1] & 0x08) > 0)
                SetAirConState(bdHumid, true);
            else
                SetAirConState(bdHumid, false);

            if ((data[idx + 1] & 0x10) > 0)
                SetAirConState(bdDeHumid, true);
            else
                SetAirConState(bdDeHumid, false);

            // Warning は warningView.xaml 참조
            idx = CalAddress.mGetConverterAddressPos(256);
            // Address 256 holds sixteen warnings: eight in the byte at idx + 1 and eight more in
            // the byte at idx, each mask lighting one warning image.
            SetLEDForWarning(data[idx + 1], 0x01, imgWarnAirBlower); // 송풍불량
            SetLEDForWarning(data[idx + 1], 0x02, imgWarnComp1); // 압축기과전류1
            SetLEDForWarning(data[idx + 1], 0x04, imgWarnComp2); // 압축기과전류2
            SetLEDForWarning(data[idx + 1], 0x08, imgWarnTemperSensor); // 온도센서이상
            SetLEDForWarning(data[idx + 1], 0x10, imgWarnHumidSensor); // 습도센서이상
            SetLEDForWarning(data[idx + 1], 0x20, imgWarnWaterLeakCheck); // 누수
            SetLEDForWarning(data[idx + 1], 0x40, imgWarnLowTemper); // 온도저하
            SetLEDForWarning(data[idx + 1], 0x80, imgWarnHighTemper); // 온도상승
            SetLEDForWarning(data[idx], 0x01, imgWarnLowHumid); // 습도저하
            SetLEDForWarning(data[idx], 0x02, imgWarnHighHumid); // 습도상승
            SetLEDForWarning(data[idx], 0x04, imgWarnLP1); // 고압 지속 상승
            SetLEDForWarning(data[idx], 0x08, imgWarnLP2); // 고압 지속 상승
            SetLEDForWarning(data[idx], 0x10, imgWarnLP1Unstable); // 고압불안정
            SetLEDForWarning(data[idx], 0x20, imgWarnLP2Unstable); // 고압불안정
            SetLEDForWarning(data[idx], 0x40, imgWarnHalon); // 화재
            SetLEDForWarning(data[idx], 0x80, imgWarnHeater); // 과부하

            // Address 257 uses bits 0x02 to 0x80 of its idx + 1 byte; bit 0x01 and the byte at idx
            // are not read here.
            idx = CalAddress.mGetConverterAddressPos(257);
            SetLEDForWarning(data[idx + 1], 0x02, imgWarnCurrentSensor); // 전류센서이상
            SetLEDForWarning(data[idx + 1], 0x04, imgWarnDrainCheck); // 배수
            SetLEDForWarning(data[idx + 1], 0x08, imgWarnOverAmpereCheck); // 팬모터과전류
            SetLEDForWarning(data[idx + 1], 0x10, imgWarnWaterSupplyP); // 급수펌프이상
            SetLEDForWarning(data[idx + 1], 0x20, imgWarnWaterLevelConnectCheck); // 수위센서단선
            SetLEDForWarning(data[idx + 1], 0x40, imgWarnWaterSupplyE); // 급수밸브이상
            SetLEDForWarning(data[idx + 1], 0x80, imgWarnHumidifier); // 가습기 과부하

            // System Output Contact
            idx = CalAddress.mGetConverterAddressPos(265);
            // Output contacts at 265 are 0x01 blower, 0x02 and 0x08 solenoid valves, 0x04 and 0x10
            // compressors, and 0x20 to 0x80 heaters 1 to 3. The LEDs mirror each bit, and the
            // storyboard parts below are derived from the same byte.
            SetLEDForSystem(data[idx + 1], 0x01, imgOutputAirBlower);
            SetLEDForSystem(data[idx + 1], 0x02, imgOutputSol1);
            SetLEDForSystem(data[idx + 1], 0x04, imgOutputComp1);
            SetLEDForSystem(data[idx + 1], 0x08, imgOutputSol2);
            SetLEDForSystem(data[idx + 1], 0x10, imgOutputComp2);
            SetLEDForSystem(data[idx + 1], 0x20, imgOutputHeater1);
            SetLEDForSystem(data[idx + 1], 0x40, imgOutputHeater2);
            SetLEDForSystem(data[idx + 1], 0x80, imgOutputHeater3);

            // The blower bit alone runs the blower and both air-flow animations.
            if ((data[idx + 1] & 0x01) > 0)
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

            // The evaporator animates when any of the four refrigerant outputs is on. Example: a
            // byte of 0x05 has blower and Comp1 set, so AirBlower, AirExhaust, AirIntake,
            // Evaporator, Cycle1Pipe and the three Cycle1 compressor parts run.
            // Cycle1SolenoidValve and all Cycle2 parts stop, and the heater then depends only on
            // the idx + 3 byte.
            if ((data[idx + 1] & 0x02) > 0 || (data[idx + 1] & 0x04) > 0 || (data[idx + 1] & 0x08) > 0 || (data[idx + 1] & 0x10) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Each cycle's pipe follows its solenoid or its compressor: Cycle1 uses 0x02 and 0x04,
            // Cycle2 uses 0x08 and 0x10.
            if ((data[idx + 1] & 0x02) > 0 || (data[idx + 1] & 0x04) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);

            if ((data[idx + 1] & 0x08) > 0 || (data[idx + 1] & 0x10) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);

            // Solenoid valve animations follow only their own valve bit.
            if ((data[idx + 1] & 0x02) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);

            if ((data[idx + 1] & 0x08) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);

            // A compressor bit drives the compressor, condenser and condenser fan of its cycle
            // together.
            if ((data[idx + 1] & 0x04) > 0)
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
            if ((data[idx + 1] & 0x10) > 0)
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


            // The heater animation runs if any heater output is on. Besides bits 0x20 to 0x80 of
            // 265, it reads the byte at idx + 3, past this word's two bytes, with masks 0x01 and
            // 0x02. These are the same masks used below for Heater4 and Heater5 at address 266.
            if ((data[idx + 1] & 0x20) > 0 || (data[idx + 1] & 0x40) > 0 || (data[idx + 1] & 0x80) > 0 || (data[idx + 3] & 0x01) > 0 || (data[idx + 3] & 0x02) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            // Second output word: heaters 4 and 5, two humidifier stages, water supply, drain and
            // alarm.
            idx = CalAddress.mGetConverterAddressPos(266);
            SetLEDForSystem(data[idx + 1], 0x01, imgOutputHeater4);
            SetLEDForSystem(data[idx + 1], 0x02, imgOutputHeater5);
            SetLEDForSystem(data[idx + 1], 0x04, imgOutputHumid1);
            SetLEDForSystem(data[idx + 1], 0x08, imgOutputHumid2);
            SetLEDForSystem(data[idx + 1], 0x10, imgOutputWaterSupply);
            SetLEDForSystem(data[idx + 1], 0x20, imgOutputDrain);
            SetLEDForSystem(data[idx + 1], 0x40, imgOutputAlarm);

            // The stream animation follows only the first humidifier output, 0x04; the second
            // stage at 0x08 lights its LED but does not affect the animation.
            if ((data[idx + 1] & 0x04) > 0)
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);


            //// 269 Temper, 270 Humid, 271 Humi Current
            value = CalAddress.mGetConverterAddrToInt16(data, 269);
            // Live temperature, humidity and humidifier current, each in tenths like the
            // setpoints.
            valStr = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(curTemper, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 270);
            valStr = string.Format("{0:F1}%", value * 0.1);
            UpdateTextBlock(curHumid, valStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 271);
            valStr = string.Format("{0:F1}A", value * 0.1);
            UpdateTextBlock(curHumidCurrent, valStr);


            //// Common Parameters
            // 276 원격정지 0:unused , 1~250 Setting
            value = CalAddress.mGetConverterAddrToInt16(data, 276);
            // A nonzero remote-stop setting starts the blink, and the IsEnabled check leaves an
            // already running timer untouched on later polls. Zero stops the timer and hides the
            // text, so it never stays visible mid-blink.
            if (value > 0)
            {
                if (!tFlickerRemoteStop.IsEnabled)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // 277 화재정지 0:unused , 1~250 Setting
            value = CalAddress.mGetConverterAddrToInt16(data, 277);
            // Same blink handling for txtHaronStop, driven by address 277.
            if (value > 0)
            {
                if (!tFlickerHaronStop.IsEnabled)
                    tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }



            // 280 운전모드
            value = CalAddress.mGetConverterAddrToInt16(data, 280);
            // Operating mode codes 0 to 4 in the same order as the entries offered by
            // btnSetupMode_Click; other codes show unknown.
            if (value == 0)
                valStr = Res2Str("isothermal_isohumidity");
            else if (value == 1)
                valStr = Res2Str("cooling_mode");
            else if (value == 2)
                valStr = Res2Str("heating_mode");
            else if (value == 3)
                valStr = Res2Str("dehumi_mode");
            else if (value == 4)
                valStr = Res2Str("air_blow_mode");
            else
                valStr = "unknown";
            UpdateTextBlock(txtSetupMode, valStr);

            // 281 운전
            value = CalAddress.mGetConverterAddrToInt16(data, 281);
            // Operation source: 0 remote, 1 local, anything else unknown.
            if (value == 0)
                valStr = Res2Str("remote");
            else if (value == 1)
                valStr = Res2Str("local");
            else
                valStr = "unknown";
            UpdateTextBlock(txtSetupOperationType, valStr);

        }

        /// <summary>
        /// Toggles power through address 255. Without a controller it shows an error box and sends
        /// nothing. Otherwise it passes the cached current value and the constant 1 to
        /// SetupChangePowerValue. Every handler here reads recent_data at the address minus 200, so
        /// 255 reads recent_data[55].
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            else
                SetupChangePowerValue(255, (ushort)controller.recent_data[55], 1);
        }

        /// <summary>
        /// Numeric setup handlers pass the unit, the address, a scale of 10 for tenth-based values,
        /// the range text shown to the user and the min and max in display units; -20 to 80 here
        /// corresponds to raw -200 to 800.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 200, 10, rangeStr, -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:0~99.9%", Res2Str("range"));
            SetupControllerValue(sender, "%", 201, 10, rangeStr, 0, 99.9);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 202, 10, rangeStr, 0.1, 5);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 203, 10, rangeStr, 0.1, 5);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(sender, "%", 204, 10, rangeStr, 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(sender, "%", 205, 10, rangeStr, 0.1, 9.9);
        }

        /// <summary>
        /// List setup: the keys are the raw codes written to 281 and match the decoding in
        /// UpdateUI. This is the only list handler here that passes false as the fourth argument;
        /// all the others pass true.
        /// </summary>
        private void btnSetupOperationType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("remote"));
            list.Add(1, Res2Str("local"));

            SetupControllerListValue(sender, controller.recent_data[81], 281, false, list);
        }

        /// <summary>
        /// Time fields accept 1 to 250 seconds plus the single special value 0 labelled unused. The
        /// last argument tells whether the controller currently holds 0, read from recent_data[6]
        /// for address 206.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1, rangeStr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 207, 1, rangeStr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 208, 1, rangeStr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 209, 1, rangeStr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        /// <summary>
        /// Humidify delay at 253 uses recent_data[53], keeping the address-minus-200 rule.
        /// </summary>
        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, rangeStr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 210, 1, rangeStr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        /// <summary>
        /// Dehumidify low temperature goes through ParameterSetupControllerValue instead of
        /// SetupControllerValue, as do the dehumidify high temperature, capacity, drain count and
        /// correction handlers.
        /// </summary>
        private void btnSetupDehumidLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 211, 10, rangeStr, -20, 80);
        }

        private void btnSetupDehumidHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 254, 10, rangeStr, -20, 80);
        }


        /// <summary>
        /// Offers codes 1 and 2; UpdateUI shows any code other than 1 as heat_type.
        /// </summary>
        private void btnSetupHumidType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(1, Res2Str("electrode"));
            list.Add(2, Res2Str("heat_type"));

            SetupControllerListValue(sender, controller.recent_data[28], 228, true, list);
        }

        /// <summary>
        /// Keys 0 to 2 match the range UpdateUI accepts for 229.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[29], 229, true, list);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("step5"));

            SetupControllerListValue(sender, controller.recent_data[31], 231, true, list);
        }

        /// <summary>
        /// Only 0 and 1 are offered, matching UpdateUI, which shows higher codes as unknown.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step"));

            SetupControllerListValue(sender, controller.recent_data[32], 232, true, list);
        }

        /// <summary>
        /// Writing 275 changes which dehumidify step count is valid; bMode and the step display
        /// only follow after the next UpdateUI.
        /// </summary>
        private void btnSetupDehumidType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling_defrost"));
            list.Add(2, Res2Str("heating_defrost"));

            SetupControllerListValue(sender, controller.recent_data[75], 275, true, list);
        }

        /// <summary>
        /// Picks the list from the bMode set by the last UpdateUI: two steps for COOLING, five for
        /// HEATING. For UNUSERD neither branch runs, so the click does nothing.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            if (bMode == MODE.COOLING)
            {
                ListValueItems list = new ListValueItems();
                list.Add(0, Res2Str("unused"));
                list.Add(1, Res2Str("step1"));
                list.Add(2, Res2Str("step2"));
                SetupControllerListValue(sender, controller.recent_data[30], 230, true, list);
            }
            else if (bMode == MODE.HEATING)
            {
                ListValueItems list = new ListValueItems();
                list.Add(0, Res2Str("unused"));
                list.Add(1, Res2Str("step1"));
                list.Add(2, Res2Str("step2"));
                list.Add(3, Res2Str("step3"));
                list.Add(4, Res2Str("step4"));
                list.Add(5, Res2Str("step5"));
                SetupControllerListValue(sender, controller.recent_data[30], 230, true, list);
            }

        }

        /// <summary>
        /// Same 0/1 coding that UpdateUI uses for address 233.
        /// </summary>
        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("seq_shift"));
            list.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[33], 233, true, list);
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("seq_shift"));
            list.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[34], 234, true, list);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[51], 251, true, list);
        }

        /// <summary>
        /// Five modes with codes 0 to 4 in the order UpdateUI decodes them.
        /// </summary>
        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("isothermal_isohumidity"));
            list.Add(1, Res2Str("cooling_mode"));
            list.Add(2, Res2Str("heating_mode"));
            list.Add(3, Res2Str("dehumi_mode"));
            list.Add(4, Res2Str("air_blow_mode"));

            SetupControllerListValue(sender, controller.recent_data[80], 280, true, list);
        }

        /// <summary>
        /// Addresses 212 and 216 to 223 share the 1 to 250 second range with 0 as unused.
        /// </summary>
        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 216, 1, rangeStr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        private void btnSetupAirblowTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 217, 1, rangeStr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSetupLP1Time_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 218, 1, rangeStr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnSetupComp1Time_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 219, 1, rangeStr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSetupLP2Time_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 220, 1, rangeStr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnSetupComp2Time_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 221, 1, rangeStr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnSetupHeatingTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 222, 1, rangeStr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnSetupWaterLeakTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 223, 1, rangeStr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupHalonTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 212, 1, rangeStr, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[12] == 0);
        }


        /// <summary>
        /// The minimum -20.1 lies one tenth below the printed -20.0, which at scale 10 is the raw
        /// -201 unused marker. The special value passed is -201, and the current-state test
        /// compares recent_data[47] with -201.
        /// </summary>
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", 247, 10, rangeStr, -20.1, 80, true, -201, Res2Str("unused"), controller.recent_data[47] == -201);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", 249, 10, rangeStr, -20.1, 80, true, -201, Res2Str("unused"), controller.recent_data[49] == -201);
        }

        /// <summary>
        /// Humidity limits pass 0 as the special unused value, with the normal range starting at
        /// 0.1%.
        /// </summary>
        private void btnSetupHighHumid_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:0.1~99.9%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", 248, 10, rangeStr, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupLowHumid_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:0.1~99.9%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", 250, 10, rangeStr, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }



        /// <summary>
        /// Counts 1 to 20 at scale 1, with 0 as unused.
        /// </summary>
        private void btnSetupLPUnstableTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:1~20{1}", Res2Str("range"), Res2Str("count"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 252, 1, rangeStr, 1, 20, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }



        /// <summary>
        /// Codes 0 to 2 in the order UpdateUI decodes them.
        /// </summary>
        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "220V");
            list.Add(1, "380V");
            list.Add(2, "440V");

            SetupControllerListValue(sender, controller.recent_data[25], 225, true, list);
        }

        /// <summary>
        /// Whole kilograms from 2 to 45 at scale 1.
        /// </summary>
        private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:2~45Kg", Res2Str("range"));
            ParameterSetupControllerValue(sender, "Kg", 226, 1, rangeStr, 2, 45);
        }

        /// <summary>
        /// Whole counts from 7 to 15 at scale 1.
        /// </summary>
        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:7~15{1}", Res2Str("range"), Res2Str("count"));
            ParameterSetupControllerValue(sender, Res2Str("count"), 227, 1, rangeStr, 7, 15);
        }

        /// <summary>
        /// Signed offset: -10 to 10 at scale 10 is raw -100 to 100.
        /// </summary>
        private void btnSetupTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:-10.0~10.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 213, 10, rangeStr, -10, 10);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:-10.0~10.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 214, 10, rangeStr, -10, 10);
        }

        /// <summary>
        /// Current offset: -20.0 to 20.0 A at scale 10 is raw -200 to 200.
        /// </summary>
        private void btnSetupAmperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0}:-20.0~20.0A", Res2Str("range"));
            ParameterSetupControllerValue(sender, "A", 215, 10, rangeStr, -20, 20);
        }

        /// <summary>
        /// Delegate type used to queue SetAirConStateCall on a border's dispatcher.
        /// </summary>
        delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Queues the style change with BeginInvoke even on the UI thread, so the border updates
        /// after the current call returns, in the order the calls were made.
        /// </summary>
        void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), bd, bAirContate);
        }

        /// <summary>
        /// true applies AirConOnStyle and false applies AirConOffStyle, both cached by Init.
        /// </summary>
        void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate)
                bd.Style = AirConOnStyle;
            else
                bd.Style = AirConOffStyle;
        }

        /// <summary>
        /// Each tick inverts the visibility of the remote-stop text; UpdateUI hides it again when
        /// it disables the timer.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// Same toggle for txtHaronStop.
        /// </summary>
        void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            if (txtHaronStop.Visibility == Visibility.Visible)
                ShowControl(txtHaronStop, false);
            else
                ShowControl(txtHaronStop, true);
        }

        /// <summary>
        /// Returns the view to a blank state: stops the animation, switches the four mode borders
        /// off, empties the text fields and turns the listed LEDs off. Controls it does not list
        /// keep their last content until UpdateUI rewrites them.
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
            UpdateTextBlock(curHumidCurrent, "");

            // Passes 0 both for the data byte and for the bit argument, so no bit test can come
            // out set.
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputHeater5);
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputHumid1);
            SetLEDForSystem(0, 0, imgOutputHumid2);
            SetLEDForSystem(0, 0, imgOutputWaterSupply);
            SetLEDForSystem(0, 0, imgOutputDrain);

            // Run-hour texts for the compressors and the five heaters; txtHumidAccumTime is not
            // listed.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHeater5AccumTime, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");

            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHumiDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");

            UpdateTextBlock(txtSetupDehumidHighTemper, "");
            UpdateTextBlock(txtSetupHumidType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupDehumidType, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupCoolingSwitching, "");
            UpdateTextBlock(txtSetupHeatingSwitching, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");

            UpdateTextBlock(txtSetupAirblowTime, "");
            UpdateTextBlock(txtSetupComp1Time, "");
            UpdateTextBlock(txtSetupComp2Time, "");

            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHighHumid, "");
            UpdateTextBlock(txtSetupLowHumid, "");


            // Warning images are reset through SetLEDForSystem here, while UpdateUI sets them
            // through SetLEDForWarning.
            SetLEDForSystem(0, 0, imgWarnAirBlower); // 송풍불량
            SetLEDForSystem(0, 0, imgWarnComp1);   // 압축기과전류1
            SetLEDForSystem(0, 0, imgWarnComp2);   // 압축기과전류2
            SetLEDForSystem(0, 0, imgWarnTemperSensor); // 온도센서이상
            SetLEDForSystem(0, 0, imgWarnHumidSensor); // 습도센서이상
            SetLEDForSystem(0, 0, imgWarnWaterLeakCheck); // 누수
            SetLEDForSystem(0, 0, imgWarnLowTemper); // 온도저하
            SetLEDForSystem(0, 0, imgWarnHighTemper); // 온도상승
            SetLEDForSystem(0, 0, imgWarnLowHumid); // 습도저하
            SetLEDForSystem(0, 0, imgWarnHighHumid); // 습도상승
            SetLEDForSystem(0, 0, imgWarnHeater); // 과부하
            SetLEDForSystem(0, 0, imgWarnDrainCheck); // 배수
            SetLEDForSystem(0, 0, imgWarnOverAmpereCheck); // 팬모터
            SetLEDForSystem(0, 0, imgWarnWaterSupplyP); // 급수펌프
            SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheck); // 수위센서
            SetLEDForSystem(0, 0, imgWarnWaterSupplyE); // 급수밸브

            UpdateTextBlock(txtSetupVoltage, "");
            UpdateTextBlock(txtSetupCapacity, "");
            UpdateTextBlock(txtSetupDrainCount, "");

            UpdateTextBlock(txtSetupTemperCorrection, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupAmperCorrection, "");

            UpdateTextBlock(txtSetupMode, "");


            // Passes 0 and 0 where UpdateUI passes the status byte of address 255 and 1.
            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
