/*
 * Turns a raw register snapshot from one controller into on-screen text, LED images, state borders
 * and calls on the ani object, and turns button clicks back into register writes. UpdateUI reads
 * each value by register address (200 to 377) through Util.CalAddress and scales most signed
 * values by 0.1; it shows zero or a fixed marker value as "unused". The click handlers write to
 * the same addresses through base-class helpers, with scale factors and ranges that match that
 * display. Handlers that need a current value read controller.recent_data, whose index in every
 * pairing shown here sits 200 below its address (index 67 with address 267). InitializeUI blanks
 * the controls UpdateUI fills, and contact-type and schedule changes are refused while
 * controller.IsRunning is true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

using Common;

using XControls;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_WDLorvaTecMushroomDryerV151.xaml
    /// </summary>
    public partial class DV_WDLorvaTecMushroomDryerV151 : BaseDetailView
    {
        /// <summary>
        /// Builds the view without a controller: controller is not assigned here, so handlers that
        /// read controller.recent_data depend on it being set some other way before they run.
        /// </summary>
        public DV_WDLorvaTecMushroomDryerV151()
        {
            // InitializeComponent loads the XAML, including the resources Init reads, so it has to
            // come before Init in both constructors.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Builds the view for a given controller and shows controllerName in the header text block
        /// before Init caches the state styles.
        /// </summary>
        public DV_WDLorvaTecMushroomDryerV151(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            // controller is the object every handler below reads recent_data and IsRunning from,
            // and UpdateUI reads it too in the AO role section and the final running check.
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Cached by Init and applied by UpdateStateCall: stateOnStyle for a true state,
        /// stateOffStyle for false. Both stay null until Init has run.
        /// </summary>
        Style stateOnStyle = null;
        Style stateOffStyle = null;

        /// <summary>
        /// Looks both styles up once, so UpdateStateCall can switch a border's look without a
        /// resource lookup on every update.
        /// </summary>
        void Init()
        {
            // The as-cast gives null instead of throwing when the resource is not a Style, so a
            // resource of another type leaves the field null rather than failing construction.
            stateOnStyle = this.Resources["StateON"] as Style;
            stateOffStyle = this.Resources["StateOFF"] as Style;
        }

        /// <summary>
        /// Signature must match UpdateStateCall, because Dispatcher.BeginInvoke takes a Delegate
        /// plus its arguments as objects and calls it with them on the dispatcher thread.
        /// </summary>
        delegate void UpdateStateDelegate(Border bd, bool bValue);

        /// <summary>
        /// Applies the on/off look to a state border from any thread. On the border's own
        /// dispatcher thread the style is set at once; from another thread the change is queued
        /// with BeginInvoke and takes effect after this method has returned, so callers off the UI
        /// thread never set the Style property themselves.
        /// </summary>
        void UpdateState(Border bd, bool bValue)
        {
            if (bd.CheckAccess())
                UpdateStateCall(bd, bValue);
            else
                bd.Dispatcher.BeginInvoke(new UpdateStateDelegate(UpdateStateCall), bd, bValue);
        }

        /// <summary>
        /// Runs on the border's dispatcher thread. true selects stateOnStyle and false
        /// stateOffStyle; the polarity of each flag is decided by the caller, as UpdateUI does for
        /// the remote-run and schedule-run borders, which it lights on a clear bit.
        /// </summary>
        void UpdateStateCall(Border bd, bool bValue)
        {
            if (bValue)
                bd.Style = stateOnStyle;
            else
                bd.Style = stateOffStyle;
        }

        /// <summary>
        /// Decodes one register snapshot and refreshes every present value, LED, state border,
        /// setup label and ani property. Words are fetched by register address through
        /// Util.CalAddress; bit fields are read from data at mGetConverterAddressPos(address) and
        /// the byte after it. Sections run in a fixed order and later ones override earlier ones
        /// for the same ani property: the heating-step section can replace coil states set from
        /// register 215, the AO role section fills damper values, and the running check at the end
        /// forces the RA and SA dampers.
        /// </summary>
        public override void UpdateUI( byte[] data)
        {
            // Both guards return before any control is touched, so the values from the previous
            // snapshot stay on screen.
            if (data == null) return;
            if (data.Length == 0) return;
            byte[] bss =new byte[2];
            Int16 sss;
            UInt16 i16;
            string str;
            // Raw values of the eight AO channels (registers 207 to 214), kept so the AO role
            // section further down can hand each value to the ani property its channel is assigned
            // to.
            int[] AO = new int[8];

            // j is reused throughout: first as the write index into AO, then as a byte position
            // into data, and in the AO role section as the channel index.
            int j = 0;
            string textDateTime = string.Empty;
            // The timestamp is assembled from six registers: 205, 204 and 203 form the date part,
            // 200, 201 and 202 the time part, each padded to two digits by D2 and the first
            // prefixed with "20". A register value of 7 becomes "07"; a value of 100 or more
            // prints all its digits, so the text loses its fixed width then.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
		    textDateTime = string.Format("20{0:D2}/", i16);
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
		    textDateTime += string.Format("{0:D2}/", i16);
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
		    textDateTime += string.Format("{0:D2} ", i16);
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 200);
		    textDateTime += string.Format("{0:D2}:", i16);
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 201);
            textDateTime += string.Format("{0:D2}:", i16);
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            textDateTime += string.Format("{0:D2}", i16);

            // txtDate is updated once, after all six registers are read, so the text never shows a
            // partly assembled timestamp.
            UpdateTextBlock(txtDate, textDateTime);


            // Reads the eight AO words in channel order; AO[0] is channel 1 (register 207) and
            // AO[7] channel 8 (register 214).
            j = 0;
            AO[j++] = Util.CalAddress.mGetConverterAddrToUInt16(data, 207);
            AO[j++] = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            AO[j++] = Util.CalAddress.mGetConverterAddrToUInt16(data, 209);
            AO[j++] = Util.CalAddress.mGetConverterAddrToUInt16(data, 210);
            AO[j++] = Util.CalAddress.mGetConverterAddrToUInt16(data, 211);
            AO[j++] = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            AO[j++] = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            AO[j++] = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);

            // Register 215 is a bit field read byte by byte. data[j] at the position returned for
            // 215 carries RH3, RH4, the RA, OA and EA dampers, the condenser fan and the alarm;
            // data[j + 1], reached by j++ below, carries the RA and SA fans, SV1, the compressor,
            // SV2, CV, RH1 and RH2.
            j = Util.CalAddress.mGetConverterAddressPos(215);
            // SetLEDForSystem gets the whole byte and one mask, so each LED follows a single bit:
            // with data[j] = 0x21, the RH3 LED (mask 1) and the condenser-fan LED (mask 32) are
            // passed set bits and the others clear ones.
            SetLEDForSystem(data[j], 1, imgOutputRH3);
            SetLEDForSystem(data[j], 2, imgOutputRH4);
            SetLEDForSystem(data[j], 4, imgOutputRADamper);
            SetLEDForSystem(data[j], 8, imgOutputOADamper);
            SetLEDForSystem(data[j], 16, imgOutputEADamper);
            SetLEDForSystem(data[j], 32, imgOutputCondenserFan);
            SetLEDForSystem(data[j], 128, imgOutputAlarm);
            // The animation calls test the same bits as the LEDs above: 32 for RunECFan, 1 and 2
            // for heating coils 3 and 4. The coil states set here are replaced later if the
            // heating step register 267 reads 5.
            ani.RunECFan((data[j] & 32) > 0);
            ani.RunHeatingCoil3((data[j] & 1) > 0);
            ani.RunHeatingCoil4((data[j] & 2) > 0);
            
            // Moves to the second byte of register 215.
            j++;
            SetLEDForSystem(data[j], 1, imgOutputRAFan);
            SetLEDForSystem(data[j], 2, imgOutputSAFan);
            SetLEDForSystem(data[j], 4, imgOutputSV1);
            SetLEDForSystem(data[j], 8, imgOutputComp);
            SetLEDForSystem(data[j], 16, imgOutputSV2);
            SetLEDForSystem(data[j], 32, imgOutputCV);
            SetLEDForSystem(data[j], 64, imgOutputRH1);
            SetLEDForSystem(data[j], 128, imgOutputRH2);

            // Fan animations follow bits 1 and 2 of the second byte, the same bits as the RA and
            // SA fan LEDs.
            ani.RunRAFan((data[j] & 1) > 0);
            ani.RunSAFan((data[j] & 2) > 0);
            ani.RunCoolingCoil((data[j] & 8) > 0);
            // Bit 8, the compressor LED bit, drives both the cooling-coil animation and the
            // CompRun text: Res2Str("run") when set, Res2Str("stop2") when clear.
            if ((data[j] & 8) > 0) ani.CompRun = Res2Str("run"); else ani.CompRun = Res2Str("stop2");
            // Coils 1 and 2 use bits 64 and 128 here, while coils 3 and 4 came from the first
            // byte; all four can be overridden below in direct-proportional mode.
            ani.RunHeatingCoil1((data[j] & 64) > 0);
            ani.RunHeatingCoil2((data[j] & 128) > 0);


            // Present values are signed 16-bit registers in tenths: raw 235 shows as "23.5℃" and
            // raw -15 as "-1.5℃". Each string goes to both the ani property and the matching text
            // block, so both show identical F1 text.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            str = string.Format("{0:F1}℃", sss * 0.1);
            ani.ControlTemper = str;
            UpdateTextBlock(curTemper, str);

            // Register 218 uses the same tenths rule for the discharge temperature.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            str = string.Format("{0:F1}℃", sss * 0.1);
            ani.DischargeTemper = str;
            UpdateTextBlock(curDischargeTemper, str);

            // Register 219 uses the same tenths rule for the OA temperature.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 219);
            str = string.Format("{0:F1}℃", sss * 0.1);
            ani.OATemper = str;
            UpdateTextBlock(curOATemper, str);

            // Humidity registers 220 to 222 use the same tenths scale with a percent sign: raw 655
            // gives "65.5%".
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            str = string.Format("{0:F1}%", sss * 0.1);
            ani.ControlHumi = str;
            UpdateTextBlock(curHumi, str);
           
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            str = string.Format("{0:F1}%", sss * 0.1);
            ani.DischargeHumi = str;
            UpdateTextBlock(curDischargeHumi, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            str = string.Format("{0:F1}%", sss * 0.1);
            ani.OAHumi = str;
            UpdateTextBlock(curOAHumi, str);

            // LP and HP pressures (223, 224) are also tenths, shown in ㎏/㎠: raw 123 gives
            // "12.3㎏/㎠". Because the value is signed, a raw -5 shows "-0.5㎏/㎠".
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            str = string.Format("{0:F1}㎏/㎠", sss * 0.1);
            ani.LP = str;
            UpdateTextBlock(curLP, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            str = string.Format("{0:F1}㎏/㎠", sss * 0.1);
            ani.HP = str;            
            UpdateTextBlock(curHP, str);

            // Registers 233 to 237 hold second counts for the outage-recovery, stop-delay,
            // pump-down, damper-on and damper-off panels. A 0 hides the panel; any other value
            // shows it with the number followed by Res2Str("sec"), so 45 shows "45" plus that
            // suffix.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (i16 == 0)
                ShowControl(stkOutageRecovery, false);
            else
            {
                ShowControl(stkOutageRecovery, true);
                UpdateTextBlock(txtOutageRecovery, string.Format("{0}{1}", i16, Res2Str("sec")));
            }
            // Register 234, same rule, for the stop-delay panel.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 234);
            if (i16 == 0)
                ShowControl(stkStopDelay, false);
            else
            {
                ShowControl(stkStopDelay, true);
                UpdateTextBlock(txtStopDelay, string.Format("{0}{1}", i16, Res2Str("sec")));
            }

            // Register 235, same rule, for the pump-down panel.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (i16 == 0)
                ShowControl(stkPumpDown, false);
            else
            {
                ShowControl(stkPumpDown, true);
                UpdateTextBlock(txtPumpDown, string.Format("{0}{1}", i16, Res2Str("sec")));
            }

            // Register 236, same rule, for the damper-on panel.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);
            if (i16 == 0)
                ShowControl(stkDamperOn, false);
            else
            {
                ShowControl(stkDamperOn, true);
                UpdateTextBlock(txtDamperON, string.Format("{0}{1}", i16, Res2Str("sec")));
            }

            // Register 237, same rule, for the damper-off panel.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            if (i16 == 0)
                ShowControl(stkDamperOff, false);
            else
            {
                ShowControl(stkDamperOff, true);
                UpdateTextBlock(txtDamperOFF, string.Format("{0}{1}", i16, Res2Str("sec")));
            }

            // Register 244 is read from its second byte (position + 1). Bit 1 drives the power
            // image, the same mask imgPower_MouseUp passes when writing 244. Remote-run and
            // schedule-run light when their bits are clear, the rest when set: a byte of 0x08
            // lights run, remote-run and schedule-run and leaves heating and dehumidifying off.
            j = Util.CalAddress.mGetConverterAddressPos(244) + 1;
            SetImagePowerButton(imgPower, data[j], 1);
            UpdateState(stateRemoteRun, (data[j] & 2) == 0);
            UpdateState(stateScheduleRun, (data[j] & 4) == 0);
            UpdateState(stateRun, (data[j] & 8) > 0);

            // Heating and dehumidifying use bits 32 and 128; bits 16 and 64 of this byte are not
            // shown anywhere in this view.
            UpdateState(stateHeating, (data[j] & 32) > 0);
            UpdateState(stateDehumi, (data[j] & 128) > 0);

            // Register 245 carries sensor warnings: the second byte holds the six temperature and
            // humidity sensor bits (1 to 32), and the first byte, read as data[j - 1], holds the
            // LP and HP sensor bits 1 and 2.
            j = Util.CalAddress.mGetConverterAddressPos(245) + 1;
            SetLEDForWarning(data[j], 1, imgWarnControlTemperSensor);
            SetLEDForWarning(data[j], 2, imgWarnControlHumiSensor);
            SetLEDForWarning(data[j], 4, imgWarnDischargeTemperSensor);
            SetLEDForWarning(data[j], 8, imgWarnDischargeHumiSensor);
            SetLEDForWarning(data[j], 16, imgWarnOATemperSensor);
            SetLEDForWarning(data[j], 32, imgWarnOAHumiSensor);
            
            SetLEDForWarning(data[j-1], 1, imgWarnLPSensor);
            SetLEDForWarning(data[j-1], 2, imgWarnHPSensor);

            // Register 246 carries equipment alarms: the second byte uses all eight bits, from the
            // RA fan (1) to halon (128).
            j = Util.CalAddress.mGetConverterAddressPos(246) + 1;
            SetLEDForWarning(data[j], 1, imgWarnRAFan);
            SetLEDForWarning(data[j], 2, imgWarnSAFan);
            SetLEDForWarning(data[j], 4, imgWarnLPInput);
            SetLEDForWarning(data[j], 8, imgWarnHPInput);
            SetLEDForWarning(data[j], 16, imgWarnComp);
            SetLEDForWarning(data[j], 32, imgWarnHeating);
            SetLEDForWarning(data[j], 64, imgWarnCondenserFan);
            SetLEDForWarning(data[j], 128, imgWarnHalon);

            // After j-- the first byte of 246 holds the low and high temperature, low and high
            // humidity, LP and HP limit alarms in bits 1 to 32.
            j--;
            SetLEDForWarning(data[j], 1, imgWarnLowTmper);
            SetLEDForWarning(data[j], 2, imgWarnHighTemper);
            SetLEDForWarning(data[j], 4, imgWarnLowHumi);
            SetLEDForWarning(data[j], 8, imgWarnHighHumi);
            SetLEDForWarning(data[j], 16, imgWarnLP);
            SetLEDForWarning(data[j], 32, imgWarnHP);

            // Set points and deviations 247 to 256 are signed tenths like the present values;
            // their click handlers write back to the same addresses with scale 10, the inverse of
            // this 0.1 factor.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 247);
            str = string.Format("{0:f1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupTemper, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            str = string.Format("{0:f1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupTemperDev, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            str = string.Format("{0:f1}%", sss * 0.1);
            UpdateTextBlock(txtSetupHumi, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            str = string.Format("{0:f1}%", sss * 0.1);
            UpdateTextBlock(txtSetupHumiDev, str);

            // BP1 and BP2 set points (251, 253) and their deviations (252, 254) follow the same
            // tenths rule as the main set point.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
            str = string.Format("{0:f1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupBP1Temper, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
            str = string.Format("{0:f1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupBP1TemperDev, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            str = string.Format("{0:f1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupBP2Temper, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            str = string.Format("{0:f1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupBP2TemperDev, str);

            // Heating set point 255 and deviation 256, same tenths rule.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            str = string.Format("{0:f1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupHeatingTemper, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            str = string.Format("{0:f1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupHeatingTemperDev, str);
            
            // Register 257: 0 shows Res2Str("manual") and any other value Res2Str("auto");
            // btnSetupBPDamperOutput_Click offers only 0 and 1.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 257);
            if (i16 == 0) str = Res2Str("manual"); else str = Res2Str("auto");
            UpdateTextBlock(txtSetupOutput, str);

            // Registers 258 and 259 are whole percents with no scaling, matching the scale 1 their
            // setup handlers pass: raw 40 shows "40%".
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 258);
            str = string.Format("{0}%", i16);
            UpdateTextBlock(txtSetupBP1DamperOutput, str);

            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 259);
            str = string.Format("{0}%", i16);
            UpdateTextBlock(txtSetupBP2DamperOutput, str);

            // Delay registers 261 to 264 and 266 share one rule: 0 shows Res2Str("unused"),
            // anything else is seconds. Their setup handlers allow 1 to 250 and offer 0 as the
            // single extra value labelled "unused", so what is written and what is shown agree.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            if (i16 == 0)
                str = Res2Str("unused");
            else
                str = i16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOutageRecovery, str);

            // Register 262, same delay rule.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (i16 == 0)
                str = Res2Str("unused");
            else
                str = i16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, str);

            // Register 263, same delay rule.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (i16 == 0)
                str = Res2Str("unused");
            else
                str = i16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, str);

            // Register 264, same delay rule; register 265 is skipped.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (i16 == 0)
                str = Res2Str("unused");
            else
                str = i16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, str);

            // Register 266, same delay rule.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            if (i16 == 0)
                str = Res2Str("unused");
            else
                str = i16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDamperDelay, str);

            // Heating step register 267 sets both the label and ani.HeatingStep: 0 gives the
            // unused text, 1 to 4 the count followed by Res2Str("step") (3 gives "3" plus that
            // text), and 5 the direct_prop text. For 5, ani.HeatingStep is left to the AO role
            // section, which writes a percent there when a channel has the heating role.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            if (i16 == 0)
            {
                str = Res2Str("unused");
                ani.HeatingStep = str;
            }
            else if(i16 > 0 && i16 < 5)
            {
                str = i16.ToString() + Res2Str("step");
                ani.HeatingStep = str;
                
            }
            else if(i16==5)
            {
                str = Res2Str("direct_prop");
                // In direct-proportional mode all four coil animations follow one bit instead of
                // the per-coil bits read from register 215: bit 64 of the second byte at register
                // 207's position turns all four on or all four off together.
                j = Util.CalAddress.mGetConverterAddressPos(207) + 1;

                if ((data[j] & 64) > 0)
                {
                    ani.RunHeatingCoil1(true);
                    ani.RunHeatingCoil2(true);
                    ani.RunHeatingCoil3(true);
                    ani.RunHeatingCoil4(true);
                }
                else
                {
                    ani.RunHeatingCoil1(false);
                    ani.RunHeatingCoil2(false);
                    ani.RunHeatingCoil3(false);
                    ani.RunHeatingCoil4(false);
                }
            }
            // txtSetupHeatingStep is written after the branches, so it gets whichever str the
            // matching branch set.
            UpdateTextBlock(txtSetupHeatingStep, str);
            
            // Register 268: 0 shows the seq_shift text and 1 the integral_shift text, the two
            // items btnSetupHeatingSwitching_Click offers.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            if ( i16 == 0)
                str = Res2Str("seq_shift");
            else if ( i16 == 1)
                str = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingSwitching, str);

            // Compressor stop temperature 269 and recovery deviation 270, signed tenths in ℃.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 269);
            UpdateTextBlock(txtSetupCompStopTemper, string.Format("{0:F1}℃", sss * 0.1));

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 270);
            UpdateTextBlock(txtSetupCompRecoveryDev, string.Format("{0:F1}℃", sss * 0.1));

            // Condense temperature 271 is the one setup value in this block also passed to ani, as
            // the same F1 string.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 271);
            str = string.Format("{0:F1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupCondenseTemper, str);
            ani.CondenseTemper = str;

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 272);
            UpdateTextBlock(txtSetupCondenseDev, string.Format("{0:F1}℃", sss * 0.1));

            // OA temperature limits 273 and 274 and OA humidity limits 275 and 276, signed tenths.
            // The limit handlers use each pair's other member as a bound.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 273);
            UpdateTextBlock(txtSetupOATemperUpper, string.Format("{0:F1}℃", sss * 0.1));

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
            UpdateTextBlock(txtSetupOATemperLower, string.Format("{0:F1}℃", sss * 0.1));

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            UpdateTextBlock(txtSetupOAHumiUpper, string.Format("{0:F1}%", sss * 0.1));

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            UpdateTextBlock(txtSetupOAHumiLower, string.Format("{0:F1}%", sss * 0.1));

            // Register 277 holds one contact-type bit per input: a set bit shows "N.C", a clear
            // bit "N.O". The second byte carries masks 1 to 64, and after j-- the first byte
            // carries bits 4 and 8, the bits ChangeContactItem tests as 0x400 and 0x800 in the
            // 16-bit word, so the first byte read here is the word's high byte.
            j = Util.CalAddress.mGetConverterAddressPos(277) + 1;
            UpdateTextBlock(txtSetupContactRAFan, (data[j] & 1) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtSetupContactSAFan, (data[j] & 2) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtSetupContactLP, (data[j] & 4) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtSetupContactHP, (data[j] & 8) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtSetupContactComp, (data[j] & 16) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtSetupContactRH, (data[j] & 32) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtSetupContactCondenserFan, (data[j] & 64) > 0 ? "N.C" : "N.O");
            j--;
            UpdateTextBlock(txtSetupContactHalon, (data[j] & 4) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtSetupContactRemote, (data[j] & 8) > 0 ? "N.C" : "N.O");


            // Alarm delay registers 278 to 284, 288 and 289 follow the delay rule: 0 shows unused,
            // anything else seconds. Registers 285 to 287 are skipped.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (i16 == 0)
                str = Res2Str("unused");
            else
                str = i16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmRAFan, str);

            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (i16 == 0)
                str = Res2Str("unused");
            else
                str = i16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmSAFan, str);

            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            if (i16 == 0)
                str = Res2Str("unused");
            else
                str = i16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmLP, str);

            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);
            if (i16 == 0)
                str = Res2Str("unused");
            else
                str = i16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmHP, str);

            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 282);
            if (i16 == 0)
                str = Res2Str("unused");
            else
                str = i16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmComp, str);

            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 283);
            if (i16 == 0)
                str = Res2Str("unused");
            else
                str = i16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmHeatingOverheat, str);

            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 284);
            if (i16 == 0)
                str = Res2Str("unused");
            else
                str = i16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmCondenserFan, str);

            // Register 288, the halon alarm delay, same rule.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 288);
            if (i16 == 0)
                str = Res2Str("unused");
            else
                str = i16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmHalon, str);

            // Register 289, the remote alarm delay, same rule.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 289);
            if (i16 == 0)
                str = Res2Str("unused");
            else
                str = i16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmRemote, str);

            // Temperature alarm limits mark "unused" with -201: in tenths that is -20.1℃, one step
            // below the -20.0 floor btnSetupAlarmLowTemper_Click allows, so it cannot collide with
            // a value set there. That handler passes the same -201 as its extra value.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 290);
            if (sss == -201)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupAlarmLowTemper, str);

            // Register 291 uses the same -201 marker.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            if (sss == -201)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupAlarmHighTemper, str);   

            // Humidity alarm limits mark "unused" with -1, which is -0.1%, just below the 0.0
            // floor of their handlers.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 292);
            if (sss == -1)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}%", sss * 0.1);
            UpdateTextBlock(txtSetupAlarmLowHumi, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 293);
            if (sss == -1)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}%", sss * 0.1);
            UpdateTextBlock(txtSetupAlarmHighHumi, str);
                        
            // Pressure alarm limits mark "unused" with -11, which is -1.1㎏/㎠, just below the -1.0
            // floor of their handlers.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 294);
            if (sss == -11)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}㎏/㎠", sss * 0.1);
            UpdateTextBlock(txtSetupAlarmLPLP, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 295);
            if (sss == -11)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}㎏/㎠", sss * 0.1);
            UpdateTextBlock(txtSetupAlarmHPHP, str);

      
            // Registers 296 to 303 assign a role to AO channels 1 to 8, and j is that channel's
            // index into AO. The role sets the label and sends AO[j] to one ani property: 0 to 5
            // pick a damper, 6 heating and 7 the condenser fan. If register 296 is 2, the label is
            // "OA" and ani.OADamper gets AO[0]. When several channels share a role, the later
            // channel's value wins, because the blocks run in order 1 to 8.
            j = 0;
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 296);
            if (i16 == 0)
            {
                str = ("RA");
                ani.RADamper = AO[j];
            }
            else if (i16 == 1)
            {
                str = ("EA");
                ani.EADamper = AO[j];
            }
            else if (i16 == 2)
            {
                str = ("OA");
                ani.OADamper = AO[j];
            }
            else if (i16 == 3)
            {
                str = ("BP");
                ani.BPDamper = AO[j];
            }
            else if (i16 == 4)
            {
                str = ("BP1");
                ani.BP1Damper = AO[j];
            }
            else if (i16 == 5)
            {
                str = ("BP2");
                ani.BP2Damper = AO[j];
            }
            else if (i16 == 6)
            {
                str = Res2Str("heating");
                // The heating role sets a percent only when recent_data[67], the stored heating
                // step paired with register 267, is 5; it reads the controller's stored copy
                // rather than the data array passed in.
                if (controller.recent_data[67] == 5)
                    ani.HeatingStep = string.Format("{0}%", AO[j]);      
            }
            else if (i16 == 7)
            {
                str = Res2Str("condenser_fan");
                // The condenser-fan role writes the raw channel value as percent text: 60 becomes
                // "60%".
                ani.ECFan = string.Format("{0}%", AO[j]);
            }
           
            UpdateTextBlock(txtSetupAO1, str);


            // Channel 2: register 297 and AO[1]; the blocks for channels 3 to 8 differ only in
            // register and index.
            j = 1;
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 297);
            if (i16 == 0)
            {
                str = ("RA");
                ani.RADamper = AO[j];
            }
            else if (i16 == 1)
            {
                str = ("EA");
                ani.EADamper = AO[j];
            }
            else if (i16 == 2)
            {
                str = ("OA");
                ani.OADamper = AO[j];
            }
            else if (i16 == 3)
            {
                str = ("BP");
                ani.BPDamper = AO[j];
            }
            else if (i16 == 4)
            {
                str = ("BP1");
                ani.BP1Damper = AO[j];
            }
            else if (i16 == 5)
            {
                str = ("BP2");
                ani.BP2Damper = AO[j];
            }
            else if (i16 == 6)
            {
                str = Res2Str("heating");
                if (controller.recent_data[67] == 5)
                    ani.HeatingStep = string.Format("{0}%", AO[j]);
            }
            else if (i16 == 7)
            {
                str = Res2Str("condenser_fan");
                ani.ECFan = string.Format("{0}%", AO[j]);
            }
            UpdateTextBlock(txtSetupAO2, str);

            // Channel 3: register 298 and AO[2].
            j = 2;
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 298);
            if (i16 == 0)
            {
                str = ("RA");
                ani.RADamper = AO[j];
            }
            else if (i16 == 1)
            {
                str = ("EA");
                ani.EADamper = AO[j];
            }
            else if (i16 == 2)
            {
                str = ("OA");
                ani.OADamper = AO[j];
            }
            else if (i16 == 3)
            {
                str = ("BP");
                ani.BPDamper = AO[j];
            }
            else if (i16 == 4)
            {
                str = ("BP1");
                ani.BP1Damper = AO[j];
            }
            else if (i16 == 5)
            {
                str = ("BP2");
                ani.BP2Damper = AO[j];
            }
            else if (i16 == 6)
            {
                str = Res2Str("heating");
                if (controller.recent_data[67] == 5)
                    ani.HeatingStep = string.Format("{0}%", AO[j]);
            }
            else if (i16 == 7)
            {
                str = Res2Str("condenser_fan");
                ani.ECFan = string.Format("{0}%", AO[j]);
            }
            UpdateTextBlock(txtSetupAO3, str);

            // Channel 4: register 299 and AO[3].
            j = 3;
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 299);
            if (i16 == 0)
            {
                str = ("RA");
                ani.RADamper =AO[j];
            }
            else if (i16 == 1)
            {
                str = ("EA");
                ani.EADamper = AO[j];
            }
            else if (i16 == 2)
            {
                str = ("OA");
                ani.OADamper = AO[j];
            }
            else if (i16 == 3)
            {
                str = ("BP");
                ani.BPDamper = AO[j];
            }
            else if (i16 == 4)
            {
                str = ("BP1");
                ani.BP1Damper = AO[j];
            }
            else if (i16 == 5)
            {
                str = ("BP2");
                ani.BP2Damper = AO[j];
            }
            else if (i16 == 6)
            {
                str = Res2Str("heating");
                if (controller.recent_data[67] == 5)
                    ani.HeatingStep = string.Format("{0}%", AO[j]);
            }
            else if (i16 == 7)
            {
                str = Res2Str("condenser_fan");
                ani.ECFan = string.Format("{0}%", AO[j]);
            }
            UpdateTextBlock(txtSetupAO4, str);

            // Channel 5: register 300 and AO[4].
            j = 4;
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 300);
            if (i16 == 0)
            {
                str = ("RA");
                ani.RADamper =AO[j];
            }
            else if (i16 == 1)
            {
                str = ("EA");
                ani.EADamper = AO[j];
            }
            else if (i16 == 2)
            {
                str = ("OA");
                ani.OADamper = AO[j];
            }
            else if (i16 == 3)
            {
                str = ("BP");
                ani.BPDamper = AO[j];
            }
            else if (i16 == 4)
            {
                str = ("BP1");
                ani.BP1Damper = AO[j];
            }
            else if (i16 == 5)
            {
                str = ("BP2");
                ani.BP2Damper = AO[j];
            }
            else if (i16 == 6)
            {
                str = Res2Str("heating");
                if (controller.recent_data[67] == 5)
                    ani.HeatingStep = string.Format("{0}%", AO[j]);
            }
            else if (i16 == 7)
            {
                str = Res2Str("condenser_fan");
                ani.ECFan = string.Format("{0}%", AO[j]);
            }
            UpdateTextBlock(txtSetupAO5, str);

            // Channel 6: register 301 and AO[5].
            j = 5;
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 301);
            if (i16 == 0)
            {
                str = ("RA");
                ani.RADamper =AO[j];
            }
            else if (i16 == 1)
            {
                str = ("EA");
                ani.EADamper = AO[j];
            }
            else if (i16 == 2)
            {
                str = ("OA");
                ani.OADamper = AO[j];
            }
            else if (i16 == 3)
            {
                str = ("BP");
                ani.BPDamper = AO[j];
            }
            else if (i16 == 4)
            {
                str = ("BP1");
                ani.BP1Damper = AO[j];
            }
            else if (i16 == 5)
            {
                str = ("BP2");
                ani.BP2Damper = AO[j];
            }
            else if (i16 == 6)
            {
                str = Res2Str("heating");
                if (controller.recent_data[67] == 5)
                    ani.HeatingStep = string.Format("{0}%", AO[j]);
            }
            else if (i16 == 7)
            {
                str = Res2Str("condenser_fan");
                ani.ECFan = string.Format("{0}%", AO[j]);
            }
            UpdateTextBlock(txtSetupAO6, str);

            // Channel 7: register 302 and AO[6].
            j = 6;
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 302);
            if (i16 == 0)
            {
                str = ("RA");
                ani.RADamper =AO[j];
            }
            else if (i16 == 1)
            {
                str = ("EA");
                ani.EADamper = AO[j];
            }
            else if (i16 == 2)
            {
                str = ("OA");
                ani.OADamper = AO[j];
            }
            else if (i16 == 3)
            {
                str = ("BP");
                ani.BPDamper = AO[j];
            }
            else if (i16 == 4)
            {
                str = ("BP1");
                ani.BP1Damper = AO[j];
            }
            else if (i16 == 5)
            {
                str = ("BP2");
                ani.BP2Damper = AO[j];
            }
            else if (i16 == 6)
            {
                str = Res2Str("heating");
                if (controller.recent_data[67] == 5)
                    ani.HeatingStep = string.Format("{0}%", AO[j]);
            }
            else if (i16 == 7)
            {
                str = Res2Str("condenser_fan");
                ani.ECFan = string.Format("{0}%", AO[j]);
            }
            UpdateTextBlock(txtSetupAO7, str);

            // Channel 8: register 303 and AO[7].
            j = 7;
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 303);
            if (i16 == 0)
            {
                str = ("RA");
                ani.RADamper = AO[j];
            }
            else if (i16 == 1)
            {
                str = ("EA");
                ani.EADamper = AO[j];
            }
            else if (i16 == 2)
            {
                str = ("OA");
                ani.OADamper = AO[j];
            }
            else if (i16 == 3)
            {
                str = ("BP");
                ani.BPDamper = AO[j];
            }
            else if (i16 == 4)
            {
                str = ("BP1");
                ani.BP1Damper = AO[j];
            }
            else if (i16 == 5)
            {
                str = ("BP2");
                ani.BP2Damper = AO[j];
            }
            else if (i16 == 6)
            {
                str = Res2Str("heating");
                if (controller.recent_data[67] == 5)
                    ani.HeatingStep = string.Format("{0}%", AO[j]);
            }
            else if (i16 == 7)
            {
                str = Res2Str("condenser_fan");
                ani.ECFan = string.Format("{0}%", AO[j]);
            }
            UpdateTextBlock(txtSetupAO8, str);

            // AO calibration offsets 304 to 311 are signed whole percents with no scaling (raw -5
            // shows "-5%"), matching the -20 to 20 range and scale 1 in the Cal handlers.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 304);
            UpdateTextBlock(txtSetupAO1Cal, string.Format("{0}%", sss));
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 305);
            UpdateTextBlock(txtSetupAO2Cal, string.Format("{0}%", sss));
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 306);
            UpdateTextBlock(txtSetupAO3Cal, string.Format("{0}%", sss));
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 307);
            UpdateTextBlock(txtSetupAO4Cal, string.Format("{0}%", sss));
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 308);
            UpdateTextBlock(txtSetupAO5Cal, string.Format("{0}%", sss));
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 309);
            UpdateTextBlock(txtSetupAO6Cal, string.Format("{0}%", sss));
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 310);
            UpdateTextBlock(txtSetupAO7Cal, string.Format("{0}%", sss));
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            UpdateTextBlock(txtSetupAO8Cal, string.Format("{0}%", sss));

            // AO upper limits 312 to 319 are unsigned whole percents; their setup handlers take
            // each channel's lower limit as the minimum.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 312);
            UpdateTextBlock(txtSetupAO1Upper, string.Format("{0}%", i16));
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 313);
            UpdateTextBlock(txtSetupAO2Upper, string.Format("{0}%", i16));
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
            UpdateTextBlock(txtSetupAO3Upper, string.Format("{0}%", i16));
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
            UpdateTextBlock(txtSetupAO4Upper, string.Format("{0}%", i16));
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(txtSetupAO5Upper, string.Format("{0}%", i16));
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
            UpdateTextBlock(txtSetupAO6Upper, string.Format("{0}%", i16));
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(txtSetupAO7Upper, string.Format("{0}%", i16));
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(txtSetupAO8Upper, string.Format("{0}%", i16));

            // AO lower limits 320 to 327 are unsigned whole percents; their setup handlers take
            // each channel's upper limit as the maximum.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateTextBlock(txtSetupAO1Lower, string.Format("{0}%", i16));
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
            UpdateTextBlock(txtSetupAO2Lower, string.Format("{0}%", i16));
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(txtSetupAO3Lower, string.Format("{0}%", i16));
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtSetupAO4Lower, string.Format("{0}%", i16));
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtSetupAO5Lower, string.Format("{0}%", i16));
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 325);
            UpdateTextBlock(txtSetupAO6Lower, string.Format("{0}%", i16));
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 326);
            UpdateTextBlock(txtSetupAO7Lower, string.Format("{0}%", i16));
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 327);
            UpdateTextBlock(txtSetupAO8Lower, string.Format("{0}%", i16));

            // SV2 and CV pressure set points and deviations, registers 332 to 335, in signed
            // tenths of ㎏/㎠.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 332);
            str = string.Format("{0:F1}㎏/㎠", sss * 0.1);
            UpdateTextBlock(txtSetupSV2Pressure, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 333);
            str = string.Format("{0:F1}㎏/㎠", sss * 0.1);
            UpdateTextBlock(txtSetupSV2PressureDev, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
            str = string.Format("{0:F1}㎏/㎠", sss * 0.1);
            UpdateTextBlock(txtSetupCVPressure, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            str = string.Format("{0:F1}㎏/㎠", sss * 0.1);
            UpdateTextBlock(txtSetupCVPressureDev, str);

            // Sensor calibrations 351 to 358 are signed tenths, so a negative offset such as raw
            // -15 shows as "-1.5℃" or "-1.5%".
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 351);
            str = string.Format("{0:F1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupTemperCal, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 352);
            str = string.Format("{0:F1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupDischargeTemperCal, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 353);
            str = string.Format("{0:F1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupOATemperCAl, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 354);
            str = string.Format("{0:F1}%", sss * 0.1);
            UpdateTextBlock(txtSetupHumiCal, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 355);
            str = string.Format("{0:F1}%", sss * 0.1);
            UpdateTextBlock(txtSetupDischargeHumiCal, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            str = string.Format("{0:F1}%", sss * 0.1);
            UpdateTextBlock(txtSetupOAHumiCal, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            str = string.Format("{0:F1}㎏/㎠", sss * 0.1);
            UpdateTextBlock(txtSetupLPCal, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            str = string.Format("{0:F1}㎏/㎠", sss * 0.1);
            UpdateTextBlock(txtSetupHPCal, str);

            // Accumulated counters 365 to 371 are unsigned, unscaled and shown with a fixed suffix
            // string; the largest value a register can show is 65535.
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 365);
            UpdateTextBlock(txtAccumRAFan, i16.ToString() + "시간");
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 366);
            UpdateTextBlock(txtAccumSAFan, i16.ToString() + "시간");
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 367);
            UpdateTextBlock(txtAccumComp, i16.ToString() + "시간");
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 368);
            UpdateTextBlock(txtAccumRH1, i16.ToString() + "시간");
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 369);
            UpdateTextBlock(txtAccumRH2, i16.ToString() + "시간");
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 370);
            UpdateTextBlock(txtAccumRH3, i16.ToString() + "시간");
            i16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 371);
            UpdateTextBlock(txtAccumRH4, i16.ToString() + "시간");

            // RA set points and deviations 374 to 377, signed tenths; their handlers are among the
            // ParameterSetupControllerValue group below.
            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 374);
            str = string.Format("{0:F1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupRATemper, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            str = string.Format("{0:F1}℃", sss * 0.1);
            UpdateTextBlock(txtSetupRATemperDev, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 376);
            str = string.Format("{0:F1}%", sss * 0.1);
            UpdateTextBlock(txtSetupRAHumi, str);

            sss = Util.CalAddress.mGetConverterAddrToInt16(data, 377);
            str = string.Format("{0:F1}%", sss * 0.1);
            UpdateTextBlock(txtSetupRAHumiDev, str);

            // Runs last so it overrides any RA damper value the AO role section set: while the
            // controller reports running, the RA and SA dampers both get 100. When not running,
            // the RA damper keeps the AO section's value; SADamper is assigned nowhere else in
            // this view.
            if (controller.IsRunning)
            {
                ani.RADamper = 100;
                ani.SADamper = 100;
            }

        }

        /// <summary>
        /// Each value handler builds a range text for the prompt and passes the unit, address,
        /// scale, range text and limits to a base helper. Scale 10 is the factor UpdateUI divides
        /// register 247 by, and the limits -20 and 80 match the range text.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 247, 10, range, -20, 80);
        }

        /// <summary>
        /// Deviation registers take 0.1 to 9.9 with the same scale 10; the lower bound excludes 0.
        /// </summary>
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 248, 10, range, 0.1, 9.9);
        }

        /// <summary>
        /// Humidity set point 249 takes 0 to 100 percent, scale 10 to match the tenths display.
        /// </summary>
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.0~100.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 249, 10, range, 0, 100);
        }

        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(sender, "%", 250, 10, range, 0.1, 9.9);
        }

        /// <summary>
        /// BP1, BP2 and heating set points (251, 253, 255) share the -20 to 80 range; their
        /// deviations (252, 254, 256) share 0.1 to 9.9.
        /// </summary>
        private void btnSetupBP1Temper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 251, 10, range, -20, 80);
        }

        private void btnSetupBP1TemperDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 252, 10, range, 0.1, 9.9);
        }

        private void btnSetupBP2Temper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 253, 10, range, -20, 80);
        }

        private void btnSetupBP2TemperDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 254, 10, range, 0.1, 9.9);
        }

        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 255, 10, range, -20, 80);
        }

        private void btnSetupHeatingTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 256, 10, range, 0.1, 9.9);
        }

        /// <summary>
        /// Register 257 is edited by picking from a list: 0 manual, 1 auto, the two states UpdateUI
        /// distinguishes. The current value comes from recent_data[57], paired with address 257;
        /// this call passes false where the heating-step, heating-switching and AO-role lists pass
        /// true.
        /// </summary>
        private void btnSetupBPDamperOutput_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, Res2Str("manual"));
            item.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[57], 257, false, item);
        }

        /// <summary>
        /// BP damper outputs 258 and 259 use scale 1, matching their unscaled percent display.
        /// </summary>
        private void btnSetupBP1DamperOutput_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.0~100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 258, 1, range, 0, 100);
        }
       
        private void btnSetupBP2DamperOutput_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.0~100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 259, 1, range, 0, 100);
        }
    
        /// <summary>
        /// Delay handlers allow 1 to 250 seconds plus the single extra value 0 labelled unused,
        /// which is what UpdateUI shows when the register is 0.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 261, 1, range, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 262, 1, range, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 263, 1, range, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 264, 1, range, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 266, 1, range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Offers the six choices UpdateUI decodes from register 267: 0 unused, 1 to 4 steps, 5
        /// direct_prop. The int plus string concatenation gives "1" followed by the step text.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));

            items.Add(1, 1 + Res2Str("step"));
            items.Add(2, 2 + Res2Str("step"));
            items.Add(3, 3 + Res2Str("step"));
            items.Add(4, 4 + Res2Str("step"));

            items.Add(5, Res2Str("direct_prop"));            
            // The current value is recent_data[67], the same stored value UpdateUI checks for 5 in
            // the AO heating role.
            SetupControllerListValue(sender, controller.recent_data[67], 267, true, items);
        }

        /// <summary>
        /// Two choices for register 268, matching the 0 and 1 UpdateUI decodes.
        /// </summary>
        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[68], 268, true, items);
        }

        /// <summary>
        /// Compressor and condenser set points go through ParameterSetupControllerValue instead of
        /// SetupControllerValue, with the same argument layout and scale 10.
        /// </summary>
        private void btnSetupCompStopTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 269, 10, range, -20, 80);
        }

        private void btnSetupCompRecoveryDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 270, 10, range, 0.1, 9.9);
        }

        private void btnSetupCondenseTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 271, 10, range, -20, 80);
        }

        private void btnSetupCondenseDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 272, 10, range, 0.1, 9.9);
        }

        /// <summary>
        /// Upper OA temperature limit: its minimum is the current lower limit, recent_data[74]
        /// (paired with 274) times 0.1, so a stored 150 gives the range text "15.0~80.0℃".
        /// </summary>
        private void btnSetupOATemperUpper_Click(object sender, RoutedEventArgs e)
        {
            Double lValue =controller.recent_data[74] * 0.1;
            string range = string.Format("{0}:{1:F1}~80.0℃", Res2Str("range"), lValue);
            ParameterSetupControllerValue(sender, "℃", 273, 10, range, lValue, 80);
        }

        /// <summary>
        /// Lower OA temperature limit: its maximum is the current upper limit recent_data[73], so
        /// the offered range keeps the lower limit at or below the upper one.
        /// </summary>
        private void btnSetupOATemperLower_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[73] * 0.1;
            string range = string.Format("{0}:-20.0~{1:F1}℃", Res2Str("range"), lValue);
            ParameterSetupControllerValue(sender, "℃", 274, 10, range, -20, lValue);
        }

        /// <summary>
        /// Upper OA humidity limit: its minimum is the current lower limit recent_data[76] (paired
        /// with 276), in tenths.
        /// </summary>
        private void btnSetupOAHumiUpper_Click(object sender, RoutedEventArgs e)
        {
            Double lValue =controller.recent_data[76] * 0.1;
            
            string range = string.Format("{0}:{1:F1}~80.0%", Res2Str("range"), lValue);
            ParameterSetupControllerValue(sender, "%", 275, 10, range, lValue, 80);
        }

        /// <summary>
        /// Lower OA humidity limit: its maximum is the current upper limit recent_data[75], in
        /// tenths; the floor is -20.
        /// </summary>
        private void btnSetupOAHumiLower_Click(object sender, RoutedEventArgs e)
        {
            Double lValue =controller.recent_data[75] * 0.1;

            string range = string.Format("{0}:-20.0~{1:F1}%", Res2Str("range"), lValue);
            ParameterSetupControllerValue(sender, "%", 276, 10, range, -20, lValue);
        }

        /// <summary>
        /// RA set points 374 to 377 use the same scale 10 as their tenths display.
        /// </summary>
        private void btnSetupRATemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 374, 10, range, -20, 80);
        }

        private void btnSetupRATemperDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 375, 10, range, 0.1, 9.9);
        }

        /// <summary>
        /// RA humidity accepts 0.1 to 99 and its deviation 0.1 to 20, wider than the 9.9 used for
        /// the other deviations.
        /// </summary>
        private void btnSetupRAHumi_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~99.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 376, 10, range, 0.1, 99);
        }

        private void btnSetupRAHumiDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 377, 10, range, 0.1, 20);
        }
    
        /// <summary>
        /// Alarm delay handlers use the delay rule: 1 to 250 seconds, or 0 for unused, the value
        /// UpdateUI shows as unused.
        /// </summary>
        private void btnSetupAlarmRAFan_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 278, 1, range, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmSAFan_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 279, 1, range, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmLP_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 280, 1, range, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmHP_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 281, 1, range, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 282, 1, range, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmHeatingOverheat_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 283, 1, range, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmCondenserFan_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 284, 1, range, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmHalon_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 288, 1, range, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 289, 1, range, 1, 250, true, 0, Res2Str("unused"));
        }


        /// <summary>
        /// The extra value -201 is the marker UpdateUI decodes as unused for registers 290 and 291;
        /// in tenths it is -20.1, outside the -20 to 80 range.
        /// </summary>
        private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", 290, 10, range, -20, 80, true, -201, Res2Str("unused"));
        }        

        private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", 291, 10, range, -20, 80, true, -201, Res2Str("unused"));
        }

        /// <summary>
        /// The extra value -1 is the unused marker for 292 and 293, -0.1% in tenths and outside 0
        /// to 100.
        /// </summary>
        private void btnSetupAlarmLowHumi_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.0~100.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", 292, 10, range, 0, 100, true, -1, Res2Str("unused"));
        }

        private void btnSetupAlarmHighHumi_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.0~100.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", 293, 10, range, 0, 100, true, -1, Res2Str("unused"));
        }

        /// <summary>
        /// The extra value -11 is the unused marker for 294 and 295, -1.1㎏/㎠ in tenths and outside
        /// -1 to 35.
        /// </summary>
        private void btnSetupAlarmLPLP_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-1.0~35.0㎏/㎠", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "㎏/㎠", 294, 10, range, -1, 35, true, -11, Res2Str("unused"));
        }

        private void btnSetupAlarmHPHP_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-1.0~35.0㎏/㎠", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "㎏/㎠", 295, 10, range, -1, 35, true, -11, Res2Str("unused"));
        }

        /// <summary>
        /// Shared by the eight AO role buttons: index 0 to 7 picks register 296 + index and the
        /// current value recent_data[96 + index], so index 2 edits register 298 with
        /// recent_data[98]. The item values and labels are the ones UpdateUI decodes for the same
        /// registers.
        /// </summary>
        void SetValueForAOOutput(object sender, int index)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, "RA");
            items.Add(1, "EA");
            items.Add(2, "OA");
            items.Add(3, "BP");
            items.Add(4, "BP1");
            items.Add(5, "BP2");
            items.Add(6, Res2Str("heating"));
            items.Add(7, Res2Str("condenser_fan"));

            // 296 + index is an int, so it is cast to ushort to fit the address parameter.
            SetupControllerListValue(sender, controller.recent_data[96 + index], (ushort)(296 + index), true, items);
        }

        /// <summary>
        /// Each AO button passes its zero-based channel index; AO1 is index 0.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            SetValueForAOOutput(sender, 0);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            SetValueForAOOutput(sender, 1);
        }

        private void btnSetupAO3_Click(object sender, RoutedEventArgs e)
        {
            SetValueForAOOutput(sender, 2);
        }

        private void btnSetupAO4_Click(object sender, RoutedEventArgs e)
        {
            SetValueForAOOutput(sender, 3);
        }

        private void btnSetupAO5_Click(object sender, RoutedEventArgs e)
        {
            SetValueForAOOutput(sender, 4);
        }

        private void btnSetupAO6_Click(object sender, RoutedEventArgs e)
        {
            SetValueForAOOutput(sender, 5);
        }

        private void btnSetupAO7_Click(object sender, RoutedEventArgs e)
        {
            SetValueForAOOutput(sender, 6);
        }

        private void btnSetupAO8_Click(object sender, RoutedEventArgs e)
        {
            SetValueForAOOutput(sender, 7);
        }

        /// <summary>
        /// Calibration offsets take -20 to 20 whole percent at scale 1, matching UpdateUI's
        /// unscaled signed display of 304 to 311.
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue(sender, "%", 304, 1, range, -20, 20);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue(sender, "%", 305, 1, range, -20, 20);
        }

        private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue(sender, "%", 306, 1, range, -20, 20);
        }

        private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue(sender, "%", 307, 1, range, -20, 20);
        }

        private void btnSetupAO5Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue(sender, "%", 308, 1, range, -20, 20);
        }

        private void btnSetupAO6Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue(sender, "%", 309, 1, range, -20, 20);
        }

        private void btnSetupAO7Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue(sender, "%", 310, 1, range, -20, 20);
        }

        private void btnSetupAO8Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue(sender, "%", 311, 1, range, -20, 20);
        }

        /// <summary>
        /// AO1 upper limit: the minimum is the current AO1 lower limit, recent_data[120] paired
        /// with register 320, unscaled; a stored 20 gives the range "20~100%".
        /// </summary>
        private void btnSetupAO1Upper_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[120];

            string range = string.Format("{0}:{1}~100%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 312, 1, range, lValue, 100);
        }

        /// <summary>
        /// AO1 lower limit: the maximum is the current AO1 upper limit, recent_data[112] paired
        /// with register 312.
        /// </summary>
        private void btnSetupAO1Lower_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[112];

            string range = string.Format("{0}:0~{1}%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 320, 1, range, 0, lValue);
        }

        /// <summary>
        /// The same pairing repeats for channels 2 to 8: upper register 312 + n reads
        /// recent_data[120 + n] as its minimum, lower register 320 + n reads recent_data[112 + n]
        /// as its maximum.
        /// </summary>
        private void btnSetupAO2Upper_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[121];

            string range = string.Format("{0}:{1}~100%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 313, 1, range, lValue, 100);
        }

        private void btnSetupAO2Lower_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[113];

            string range = string.Format("{0}:0~{1}%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 321, 1, range, 0, lValue);
        }

        private void btnSetupAO3Upper_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[122];

            string range = string.Format("{0}:{1}~100%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 314, 1, range, lValue, 100);
        }

        private void btnSetupAO3Lower_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[114];

            string range = string.Format("{0}:0~{1}%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 322, 1, range, 0, lValue);
        }

        private void btnSetupAO4Upper_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[123];

            string range = string.Format("{0}:{1}~100%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 315, 1, range, lValue, 100);
        }

        private void btnSetupAO4Lower_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[115];

            string range = string.Format("{0}:0~{1}%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 323, 1, range, 0, lValue);
        }

        private void btnSetupAO5Upper_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[124];

            string range = string.Format("{0}:{1}~100%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 316, 1, range, lValue, 100);
        }

        private void btnSetupAO5Lower_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[116];

            string range = string.Format("{0}:0~{1}%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 324, 1, range, 0, lValue);
        }

        private void btnSetupAO6upper_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[125];

            string range = string.Format("{0}:{1}~100%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 317, 1, range, lValue, 100);
        }

        private void btnSetupAO6Lower_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[117];

            string range = string.Format("{0}:0~{1}%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 325, 1, range, 0, lValue);
        }

        private void btnSetupAO7Upper_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[126];

            string range = string.Format("{0}:{1}~100%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 318, 1, range, lValue, 100);
        }

        private void btnSetupAO7Lower_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[118];

            string range = string.Format("{0}:0~{1}%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 326, 1, range, 0, lValue);
        }

        private void btnSetupAO8Upper_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[127];

            string range = string.Format("{0}:{1}~100%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 319, 1, range, lValue, 100);
        }

        private void btnSetupAO8Lower_Click(object sender, RoutedEventArgs e)
        {
            Double lValue = controller.recent_data[119];

            string range = string.Format("{0}:0~{1}%", Res2Str("range"), lValue);
            SetupControllerValue(sender, "%", 327, 1, range, 0, lValue);
        }

        /// <summary>
        /// Pressure set points 332 and 334 take -1.0 to 35.0 and their deviations 333 and 335 take
        /// -0.1 to 9.9, all at scale 10.
        /// </summary>
        private void btnSetupSV2Pressure_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-1.0~35.0㎏/㎠", Res2Str("range"));
            ParameterSetupControllerValue(sender, "㎏/㎠", 332, 10, range, -1, 35);
        }

        private void btnSetupSV2PressureDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-0.1~9.9㎏/㎠", Res2Str("range"));
            ParameterSetupControllerValue(sender, "㎏/㎠", 333, 10, range, -0.1, 9.9);
        }

        private void btnSetupCVPressure_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-1.0~35.0㎏/㎠", Res2Str("range"));
            ParameterSetupControllerValue(sender, "㎏/㎠", 334, 10, range, -1, 35);
        }

        private void btnSetupCVPressureDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-0.1~9.9㎏/㎠", Res2Str("range"));
            ParameterSetupControllerValue(sender, "㎏/㎠", 335, 10, range, -0.1, 9.9);
        }

        /// <summary>
        /// Sensor calibrations 351 to 358 all take -20 to 20 at scale 10, matching their tenths
        /// display.
        /// </summary>
        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 351, 10, range, -20, 20);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 354, 10, range, -20, 20);
        }

        private void btnSetupDischargeTemperCal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 352, 10, range, -20, 20);
        }

        private void btnSetupDischargeHumiCal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 355, 10, range, -20, 20);
        }

        private void btnSetupOATemperCAl_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 353, 10, range, -20, 20);
        }

        private void btnSetupOAHumiCal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 356, 10, range, -20, 20);
        }

        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0㎏/㎠", Res2Str("range"));
            ParameterSetupControllerValue(sender, "㎏/㎠", 357, 10, range, -20, 20);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0㎏/㎠", Res2Str("range"));
            ParameterSetupControllerValue(sender, "㎏/㎠", 358, 10, range, -20, 20);
        }
        /// <summary>
        /// Flips one contact-type bit of register 277 after a Yes/No question. It is refused while
        /// the controller runs, reads the current word from recent_data[77], and names the target
        /// state in the question.
        /// </summary>
        private void ChangeContactItem(string name, ushort mask)
        {
            // A running controller stops the change before any question is asked, and nothing is
            // written.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The stored word is read as 16 bits so the masks 0x400 and 0x800 reach the byte
            // UpdateUI reads first for register 277.
            ushort data = (ushort)controller.recent_data[77];
            string caption = string.Empty;

            // A set bit is the state UpdateUI shows as N.C, so the question then offers N.O, and a
            // clear bit offers N.C. With recent_data[77] = 0x0005 and mask 0x4 the bit is set and
            // the question offers N.O.
            bool bValue = (data & mask) > 0;
            if (bValue)
                caption = string.Format("{0}을 N.O로 변경하시겠습니까?", name);
            else
                caption = string.Format("{0}을 N.C로 변경하시겠습니까?", name);

            // The question text is built from the item name and the target state and shown with
            // the check caption.
            if (MessageBox.Show(caption, Res2Str("check"), MessageBoxButton.YesNo, MessageBoxImage.Question) 
                == MessageBoxResult.Yes)
            {
                // Only on Yes: passes the inverted bit, mask and address 277 to SetupBitControl
                // along with "N.O" and "N.C" as labels.
                SetupBitControl(name, 277, mask, !bValue, "N.O", "N.C", false);
            }
        }

        /// <summary>
        /// Masks follow the bits UpdateUI reads for register 277: 0x1 to 0x40 from the second byte,
        /// 0x400 and 0x800 from the first.
        /// </summary>
        private void btnSetupContactRAFan_Click(object sender, RoutedEventArgs e)
        {
            ChangeContactItem(Res2Str("ra_fan2") + Res2Str("cp"), 0x1);            
        }

        private void btnSetupContactSAFan_Click(object sender, RoutedEventArgs e)
        {
            ChangeContactItem(Res2Str("sa_fan2") + Res2Str("cp"), 0x2);
        }

        private void btnSetupContactLP_Click(object sender, RoutedEventArgs e)
        {
            ChangeContactItem(Res2Str("lp") + Res2Str("cp"), 0x4);
        }

        private void btnSetupContactHP_Click(object sender, RoutedEventArgs e)
        {
            ChangeContactItem(Res2Str("hp") + Res2Str("cp"), 0x8);
        }

        private void btnSetupContactComp_Click(object sender, RoutedEventArgs e)
        {
            ChangeContactItem(Res2Str("comp") + Res2Str("cp"), 0x10);
        }

        private void btnSetupContactRH_Click(object sender, RoutedEventArgs e)
        {
            ChangeContactItem("RH" + Res2Str("cp"), 0x20);
        }

        private void btnSetupContactCondenserFan_Click(object sender, RoutedEventArgs e)
        {
            ChangeContactItem(Res2Str("condenser_fan") + Res2Str("cp"), 0x40);
        }

        private void btnSetupContactHalon_Click(object sender, RoutedEventArgs e)
        {
            // 0x400 is bit 4 of the byte UpdateUI reads after j--, where it shows the halon
            // contact type.
            ChangeContactItem(Res2Str("halon") + Res2Str("cp"), 0x400);
        }

        private void btnSetupContactRemote_Click(object sender, RoutedEventArgs e)
        {
            // 0x800 is bit 8 of that same byte, the remote contact type.
            ChangeContactItem(Res2Str("remote") + Res2Str("cp"), 0x800);
        }

        /// <summary>
        /// Opens the schedule dialog filled from recent_data[136] to [150] (registers 336 to 350)
        /// and, after a true result, writes only the fields that changed.
        /// </summary>
        private void chkShowSchedule_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            if (chk == null) return;
            // Unchecked at once, so the check box acts as a button that opens the dialog and never
            // stays checked.
            chk.IsChecked = false;

            XProtocol.SetupWindows.ScheduleWndForMushroomDryerV151 wnd = new XProtocol.SetupWindows.ScheduleWndForMushroomDryerV151();

            // bSetVaule records whether a write has already gone out during this save, so only the
            // first write carries the info text.
            bool bSetVaule = false;
            bool bUseSchedule = false;
            int[] iStartTimes = new int[7];
            int[] iEndTimes = new int[7];
            
            // recent_data[136] pairs with register 336, the use-schedule flag; any non-zero value
            // checks the box.
            if(controller.recent_data[136] > 0)
            {
                wnd.chkUseSchedule.IsChecked = true;
                bUseSchedule = true;
            }

            // Start times 137 to 143 go straight into combo indexes; end times 144 to 150 are
            // stored one higher than their combo index, so a stored 1 selects index 0 and a stored
            // 0 gives index -1, no selection. The snapshots are read back from the combos, so
            // later comparisons are against what the dialog actually showed.
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[137];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[144]-1;
            iStartTimes[0] = wnd.cmbSundayStartTime.SelectedIndex;
            iEndTimes[0] = wnd.cmbSundayEndTime.SelectedIndex;

            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[138];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[145]-1;
            iStartTimes[1] = wnd.cmbMondayStartTime.SelectedIndex;
            iEndTimes[1] = wnd.cmbMondayEndTime.SelectedIndex;

            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[139];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[146]-1;
            iStartTimes[2] = wnd.cmbTuesdayStartTime.SelectedIndex;
            iEndTimes[2] = wnd.cmbTuesdayEndTime.SelectedIndex;

            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[140];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[147]-1;
            iStartTimes[3] = wnd.cmbWednsdayStartTime.SelectedIndex;
            iEndTimes[3] = wnd.cmbWednsdayEndTime.SelectedIndex;

            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[141];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[148]-1;
            iStartTimes[4] = wnd.cmbThursdayStartTime.SelectedIndex;
            iEndTimes[4] = wnd.cmbThursdayEndTime.SelectedIndex;
            
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[142];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[149]-1;
            iStartTimes[5] = wnd.cmbFridayStartTime.SelectedIndex;
            iEndTimes[5] = wnd.cmbFridayEndTime.SelectedIndex;
            
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[143];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[150]-1;
            iStartTimes[6] = wnd.cmbSaturdayStartTime.SelectedIndex;
            iEndTimes[6] = wnd.cmbSaturdayEndTime.SelectedIndex;

            // Nothing is written unless the dialog returns true.
            if (wnd.ShowDialog().Value)
            {
                // Users with NORMAL authority and a running controller are both refused here after
                // the dialog closes, so their edits are discarded.
                if (OwnerAuthority == UserAuthority.NORMAL)
                {
                    MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    // Only fields that differ from their snapshot are written. The first write
                    // uses the overload with the info text and later ones do not; each write is
                    // followed by a 100 ms sleep on this thread, so a save with five changes waits
                    // about half a second.
                    UInt16 value = 0;
                    UInt16 address = 0;
                    string info = Res2Str("changed_schedule");
                    
                    // The use flag goes to register 336 as 1 or 0.
                    if (bUseSchedule != wnd.chkUseSchedule.IsChecked.Value)
                    {
                        SetValueForController(336, (wnd.chkUseSchedule.IsChecked.Value ? (UInt16)1 : (UInt16)0), info);
                        System.Threading.Thread.Sleep(100);
                        bSetVaule = true;
                    }

                    // Start times 337 to 343 are written as the plain combo index, one register
                    // per weekday in the order Sunday to Saturday.
                    address = (UInt16)337;
                    if (iStartTimes[0] != wnd.cmbSundayStartTime.SelectedIndex)
                    {
                        value = (UInt16)wnd.cmbSundayStartTime.SelectedIndex;
                        if(bSetVaule)
                            SetValueForController(address, value);
                        else
                            SetValueForController(address, value, info);
                        bSetVaule = true;
                        System.Threading.Thread.Sleep(100);
                    }

                    address = (UInt16)338;
                    if (iStartTimes[1] != wnd.cmbMondayStartTime.SelectedIndex)
                    {
                        value = (UInt16)wnd.cmbMondayStartTime.SelectedIndex;
                        if (bSetVaule)
                            SetValueForController(address, value);
                        else
                            SetValueForController(address, value, info);
                        bSetVaule = true;
                        System.Threading.Thread.Sleep(100);
                    }

                    address = (UInt16)339;
                    if (iStartTimes[2] != wnd.cmbTuesdayStartTime.SelectedIndex)
                    {
                        value = (UInt16)wnd.cmbTuesdayStartTime.SelectedIndex;
                        if (bSetVaule)
                            SetValueForController(address, value);
                        else
                            SetValueForController(address, value, info);
                        bSetVaule = true;
                        System.Threading.Thread.Sleep(100);
                    }

                    address = (UInt16)340;
                    if (iStartTimes[3] != wnd.cmbWednsdayStartTime.SelectedIndex)
                    {
                        value = (UInt16)wnd.cmbWednsdayStartTime.SelectedIndex;
                        if (bSetVaule)
                            SetValueForController(address, value);
                        else
                            SetValueForController(address, value, info);
                        bSetVaule = true;
                        System.Threading.Thread.Sleep(100);
                    }

                    address = (UInt16)341;
                    if (iStartTimes[4] != wnd.cmbThursdayStartTime.SelectedIndex)
                    {
                        value = (UInt16)wnd.cmbThursdayStartTime.SelectedIndex;
                        if (bSetVaule)
                            SetValueForController(address, value);
                        else
                            SetValueForController(address, value, info);
                        bSetVaule = true;
                        System.Threading.Thread.Sleep(100);
                    }

                    address = (UInt16)342;
                    if (iStartTimes[5] != wnd.cmbFridayStartTime.SelectedIndex)
                    {
                        value = (UInt16)wnd.cmbFridayStartTime.SelectedIndex;
                        if (bSetVaule)
                            SetValueForController(address, value);
                        else
                            SetValueForController(address, value, info);
                        bSetVaule = true;
                        System.Threading.Thread.Sleep(100);
                    }

                    address = (UInt16)343;
                    if (iStartTimes[6] != wnd.cmbSaturdayStartTime.SelectedIndex)
                    {
                        value = (UInt16)wnd.cmbSaturdayStartTime.SelectedIndex;
                        if (bSetVaule)
                            SetValueForController(address, value);
                        else
                            SetValueForController(address, value, info);
                        bSetVaule = true;
                        System.Threading.Thread.Sleep(100);
                    }

                    // End times 344 to 350 are written as index + 1, undoing the -1 applied when
                    // the dialog was filled: index 17 is written as 18.
                    address = (UInt16)344;
                    if (iEndTimes[0] != wnd.cmbSundayEndTime.SelectedIndex)
                    {
                        value = (UInt16)(wnd.cmbSundayEndTime.SelectedIndex + 1);
                        if (bSetVaule)
                            SetValueForController(address, value);
                        else
                            SetValueForController(address, value, info);
                        bSetVaule = true;
                        System.Threading.Thread.Sleep(100);
                    }

                    address = (UInt16)345;
                    if (iEndTimes[1] != wnd.cmbMondayEndTime.SelectedIndex)
                    {
                        value = (UInt16)(wnd.cmbMondayEndTime.SelectedIndex + 1);
                        if (bSetVaule)
                            SetValueForController(address, value);
                        else
                            SetValueForController(address, value, info);
                        bSetVaule = true;
                        System.Threading.Thread.Sleep(100);
                    }

                    address = (UInt16)346;
                    if (iEndTimes[2] != wnd.cmbTuesdayEndTime.SelectedIndex)                    
                    {
                        value = (UInt16)(wnd.cmbTuesdayEndTime.SelectedIndex + 1);
                        if (bSetVaule)
                            SetValueForController(address, value);
                        else
                            SetValueForController(address, value, info);
                        bSetVaule = true;
                        System.Threading.Thread.Sleep(100);
                    }

                    address = (UInt16)347;
                    if (iEndTimes[3] != wnd.cmbWednsdayEndTime.SelectedIndex)
                    {
                        value = (UInt16)(wnd.cmbWednsdayEndTime.SelectedIndex + 1);
                        if (bSetVaule)
                            SetValueForController(address, value);
                        else
                            SetValueForController(address, value, info);
                        bSetVaule = true;
                        System.Threading.Thread.Sleep(100);
                    }

                    address = (UInt16)348;
                    if (iEndTimes[4] != wnd.cmbThursdayEndTime.SelectedIndex)
                    {
                        value = (UInt16)(wnd.cmbThursdayEndTime.SelectedIndex + 1);
                        if (bSetVaule)
                            SetValueForController(address, value);
                        else
                            SetValueForController(address, value, info);
                        bSetVaule = true;
                        System.Threading.Thread.Sleep(100);
                    }

                    address = (UInt16)349;
                    if (iEndTimes[5] != wnd.cmbFridayEndTime.SelectedIndex)
                    {
                        value = (UInt16)(wnd.cmbFridayEndTime.SelectedIndex + 1);
                        if (bSetVaule)
                            SetValueForController(address, value);
                        else
                            SetValueForController(address, value, info);
                        bSetVaule = true;
                        System.Threading.Thread.Sleep(100);
                    }

                    address = (UInt16)350;
                    if (iEndTimes[6] != wnd.cmbSaturdayEndTime.SelectedIndex)
                    {
                        value = (UInt16)(wnd.cmbSaturdayEndTime.SelectedIndex + 1);
                        if (bSetVaule)
                            SetValueForController(address, value);
                        else
                            SetValueForController(address, value, info);
                        bSetVaule = true;
                        System.Threading.Thread.Sleep(100);
                    }
                }
            }
        }
        
        /// <summary>
        /// Toggles power through register 244 with mask 1, the bit UpdateUI uses for the power
        /// image; recent_data[44] supplies the current value. Without a controller it only shows an
        /// error.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (null == controller)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

           SetupChangePowerValue(244, (UInt16)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Returns the view to a blank state: the power image and LEDs are passed value 0 and mask
        /// 0, text blocks are emptied, the timer panels are hidden and ani.Clear is called. It
        /// lists the controls UpdateUI fills, so a control added to UpdateUI is not blanked unless
        /// it is also listed here.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);

            // Goes through UpdateState, so the style change is queued when this runs off the UI
            // thread.
            UpdateState(stateHeating, false);
            
            // Warning LEDs are reset through SetLEDForSystem with value 0 and mask 0, the same
            // call used for the output LEDs below.
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnCondenserFan);
            SetLEDForSystem(0, 0, imgWarnControlHumiSensor);
            SetLEDForSystem(0, 0, imgWarnControlTemperSensor);
            SetLEDForSystem(0, 0, imgWarnDischargeHumiSensor);
            SetLEDForSystem(0, 0, imgWarnDischargeTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHalon);
            SetLEDForSystem(0, 0, imgWarnHeating);
            SetLEDForSystem(0, 0, imgWarnHighHumi);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnHPInput);
            SetLEDForSystem(0, 0, imgWarnHPSensor);
            SetLEDForSystem(0, 0, imgWarnLowHumi);
            SetLEDForSystem(0, 0, imgWarnLowTmper);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLPInput);
            SetLEDForSystem(0, 0, imgWarnLPSensor);
            SetLEDForSystem(0, 0, imgWarnOAHumiSensor);
            SetLEDForSystem(0, 0, imgWarnOATemperSensor);
            SetLEDForSystem(0, 0, imgWarnRAFan);
            SetLEDForSystem(0, 0, imgWarnSAFan);

            SetLEDForSystem(0, 0, imgOutputAlarm);
            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputCondenserFan);
            SetLEDForSystem(0, 0, imgOutputCV);
            SetLEDForSystem(0, 0, imgOutputEADamper);
            SetLEDForSystem(0, 0, imgOutputOADamper);
            SetLEDForSystem(0, 0, imgOutputRADamper);
            SetLEDForSystem(0, 0, imgOutputRAFan);
            SetLEDForSystem(0, 0, imgOutputRH1);
            SetLEDForSystem(0, 0, imgOutputRH2);
            SetLEDForSystem(0, 0, imgOutputRH3);
            SetLEDForSystem(0, 0, imgOutputRH4);
            SetLEDForSystem(0, 0, imgOutputSAFan);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputSV2);

            // Empty strings clear the counters and setup labels without any placeholder text.
            UpdateTextBlock(txtAccumComp, "");
            UpdateTextBlock(txtAccumRAFan, "");
            UpdateTextBlock(txtAccumRH1, "");
            UpdateTextBlock(txtAccumRH2, "");
            UpdateTextBlock(txtAccumRH3, "");
            UpdateTextBlock(txtAccumRH4, "");
            UpdateTextBlock(txtAccumSAFan, "");

            UpdateTextBlock(txtSetupAlarmComp, "");
            UpdateTextBlock(txtSetupAlarmCondenserFan, ""); 
            UpdateTextBlock(txtSetupAlarmHalon, "");
            UpdateTextBlock(txtSetupAlarmHeatingOverheat, "");
            UpdateTextBlock(txtSetupAlarmHighHumi, "");
            UpdateTextBlock(txtSetupAlarmHighTemper, "");
            UpdateTextBlock(txtSetupAlarmHP, "");
            UpdateTextBlock(txtSetupAlarmHPHP, "");
            UpdateTextBlock(txtSetupAlarmLowHumi, "");
            UpdateTextBlock(txtSetupAlarmLowTemper, "");
            UpdateTextBlock(txtSetupAlarmLP, "");
            UpdateTextBlock(txtSetupAlarmLPLP, "");
            UpdateTextBlock(txtSetupAlarmRAFan, "");
            UpdateTextBlock(txtSetupAlarmRemote, "");
            UpdateTextBlock(txtSetupAlarmSAFan, "");

            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO1Cal, "");
            UpdateTextBlock(txtSetupAO1Lower, "");
            UpdateTextBlock(txtSetupAO1Upper, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetupAO2Cal, "");
            UpdateTextBlock(txtSetupAO2Lower, "");
            UpdateTextBlock(txtSetupAO2Upper, "");
            UpdateTextBlock(txtSetupAO3, "");
            UpdateTextBlock(txtSetupAO3Cal, "");
            UpdateTextBlock(txtSetupAO3Lower, "");
            UpdateTextBlock(txtSetupAO3Upper, "");
            UpdateTextBlock(txtSetupAO4, "");
            UpdateTextBlock(txtSetupAO4Cal, "");
            UpdateTextBlock(txtSetupAO4Lower, "");
            UpdateTextBlock(txtSetupAO4Upper, "");
            UpdateTextBlock(txtSetupAO5, "");
            UpdateTextBlock(txtSetupAO5Cal, "");
            UpdateTextBlock(txtSetupAO5Lower, "");
            UpdateTextBlock(txtSetupAO5Upper, "");
            UpdateTextBlock(txtSetupAO6, "");
            UpdateTextBlock(txtSetupAO6Cal, "");
            UpdateTextBlock(txtSetupAO6Lower, "");
            UpdateTextBlock(txtSetupAO6Upper, "");
            UpdateTextBlock(txtSetupAO7, "");
            UpdateTextBlock(txtSetupAO7Cal, "");
            UpdateTextBlock(txtSetupAO7Lower, "");
            UpdateTextBlock(txtSetupAO7Upper, "");
            UpdateTextBlock(txtSetupAO8, "");
            UpdateTextBlock(txtSetupAO8Cal, "");
            UpdateTextBlock(txtSetupAO8Lower, "");
            UpdateTextBlock(txtSetupAO8Upper, "");
            UpdateTextBlock(txtSetupBP1DamperOutput, "");
            
            UpdateTextBlock(txtSetupBP1Temper, "");
            UpdateTextBlock(txtSetupBP1TemperDev, "");
            
            UpdateTextBlock(txtSetupBP2DamperOutput, "");           
            UpdateTextBlock(txtSetupBP2Temper, "");
            UpdateTextBlock(txtSetupBP2TemperDev, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompRecoveryDev, "");
            UpdateTextBlock(txtSetupCompStopTemper, "");
            UpdateTextBlock(txtSetupCondenseDev, "");
            UpdateTextBlock(txtSetupCondenseTemper, "");
            UpdateTextBlock(txtSetupContactComp, "");
            UpdateTextBlock(txtSetupContactCondenserFan, "");
            UpdateTextBlock(txtSetupContactHalon, "");
            UpdateTextBlock(txtSetupContactRH, "");
            UpdateTextBlock(txtSetupContactHP, "");
            UpdateTextBlock(txtSetupContactLP, "");
            UpdateTextBlock(txtSetupContactRAFan, "");
            UpdateTextBlock(txtSetupContactRemote, "");
            UpdateTextBlock(txtSetupContactSAFan, "");
            UpdateTextBlock(txtSetupCVPressure, "");
            UpdateTextBlock(txtSetupCVPressureDev, "");
            UpdateTextBlock(txtSetupDamperDelay, "");
            UpdateTextBlock(txtSetupDischargeHumiCal, "");
            UpdateTextBlock(txtSetupDischargeTemperCal, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHeatingSwitching, "");
            UpdateTextBlock(txtSetupHeatingTemper, "");
            UpdateTextBlock(txtSetupHeatingTemperDev, "");
            UpdateTextBlock(txtSetupHPCal, "");
            UpdateTextBlock(txtSetupHumi, "");
            UpdateTextBlock(txtSetupHumiCal, "");
            UpdateTextBlock(txtSetupHumiDev, "");
            UpdateTextBlock(txtSetupLPCal, "");
            UpdateTextBlock(txtSetupOAHumiCal, "");
            UpdateTextBlock(txtSetupOAHumiLower, "");
            UpdateTextBlock(txtSetupOAHumiUpper, "");
            UpdateTextBlock(txtSetupOATemperCAl, "");
            UpdateTextBlock(txtSetupOATemperLower, "");
            UpdateTextBlock(txtSetupOATemperUpper, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupOutput, "");
            UpdateTextBlock(txtSetupRAHumi, "");
            UpdateTextBlock(txtSetupRAHumiDev, "");
            UpdateTextBlock(txtSetupRATemper, "");
            UpdateTextBlock(txtSetupRATemperDev, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupSV2Pressure, "");
            UpdateTextBlock(txtSetupSV2PressureDev, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtSetupTemperDev, "");
            
            UpdateTextBlock(curDischargeHumi, "");
            UpdateTextBlock(curDischargeTemper, "");
            UpdateTextBlock(curHP, "");
            UpdateTextBlock(curHumi, "");
            UpdateTextBlock(curLP, "");
            UpdateTextBlock(curOAHumi, "");
            UpdateTextBlock(curOATemper, "");
            UpdateTextBlock(curTemper, "");
            
            // Hidden, as UpdateUI does when a second count is 0.
            ShowControl(stkOutageRecovery, false);
            ShowControl(stkStopDelay, false);
            ShowControl(stkPumpDown, false);
            ShowControl(stkDamperOn, false);
            ShowControl(stkDamperOff, false);
            
            UpdateTextBlock(txtDate, "");

            // ani.Clear runs last, after every text, LED and panel reset.
            ani.Clear();       
        }

        private void chkShowParameter_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
