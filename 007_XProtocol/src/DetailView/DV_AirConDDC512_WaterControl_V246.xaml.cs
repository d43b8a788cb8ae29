/*
 * Shows the live state and settings of one controller and lets the user change them. UpdateUI
 * takes a raw register snapshot and decodes each register by address into text, LEDs, border
 * styles and animations: clock, outputs, alarms, setpoints and setup parameters. Along the way it
 * refreshes the ao_type table and the two stop flags that other members read. The click handlers
 * open value or list dialogs through base-class helpers, passing the register address and the
 * cached controller.recent_data entry at that address minus 200. The clock and lighting-schedule
 * handlers instead build whole write-multiple-registers frames themselves. A one-second dispatcher
 * timer blinks two stop labels from the flags UpdateUI leaves behind, and InitializeUI clears
 * everything back to blank.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Util;
using Facilities;
using XProtocol.SetupWindows;
using XProtocol.SetupWindows.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// V246_WC
    /// </summary>
    public partial class DV_AirConDDC512_WaterControl_V246 : BaseDetailView
    {
        /// <summary>
        /// Styles taken from this view's resources in Init. SetHVACStateCall swaps a mode border
        /// between them. If the resource is not a Style, the field stays null.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;
        /// <summary>
        /// Set by UpdateUI from bit 0x10 of the byte at pos for register 249, and read by the
        /// flicker timer on every tick. While it is true, txtHaronStop blinks.
        /// </summary>
        bool bHaronStop = false;
        /// <summary>
        /// Set by UpdateUI from bit 0x08 of the same byte of register 249. While it is true, the
        /// timer blinks txtRemoteStop.
        /// </summary>
        bool bRemoteStop = false;
        /// <summary>
        /// Runs while the view is loaded, whether or not either stop flag is set.
        /// </summary>
        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Meaning of each analog output slot. UpdateAOType maps the wire codes 0 to 7 onto these
        /// members with an explicit switch, so the declaration order does not affect decoding. The
        /// AOType list in the click handlers uses the same 0 to 7 codes and must stay in step with
        /// that switch.
        /// </summary>
        enum AO_TYPE
        {
            UNUSED = 0,
            COOLING,
            HOT_WATER,
            HUMI,
            DEHUMI,
            AIRBLOW,
            HEATING,
            COOLING_DEHUMI,
        }

        /// <summary>
        /// One entry per analog output, index 0 to 3 for AO1 to AO4. UpdateUI resets all four to
        /// UNUSED, refills them from registers 319 to 322, and then counts them to decide which
        /// proportion readings to show.
        /// </summary>
        AO_TYPE[] ao_type = new AO_TYPE[4];

        /// <summary>
        /// Parameterless form. The controller field is not assigned here and the controller name
        /// text is left as designed.
        /// </summary>
        public DV_AirConDDC512_WaterControl_V246()
        {
            InitializeComponent();

            Init();
        }


        /// <summary>
        /// Stores the controller whose registers every click handler writes and whose recent_data
        /// they read. Its name is shown before Init wires up the styles and the timer.
        /// </summary>
        public DV_AirConDDC512_WaterControl_V246(Controller ctrl)
        {
            InitializeComponent();

            controller = ctrl;
            UpdateTextBlock(txtDetailController, ctrl.Name);

            Init();
        }

        /// <summary>
        /// Shared setup for both constructors. The timer starts right away, starts again on every
        /// Loaded and stops on Unloaded, so blinking resumes when the view is shown again after
        /// being removed.
        /// </summary>
        void Init()
        {
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // A one-second interval keeps a blinking label visible for one tick and hidden for the
            // next, a two-second cycle.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Runs on the dispatcher thread. Each set flag flips its label between Visible and Hidden,
        /// and a cleared flag forces Hidden. A label therefore disappears by the next tick after
        /// UpdateUI clears its flag.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // Toggling reads the label's current Visibility, so the blink phase carries on from
            // whatever state the label was last left in.
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Delegate type used to queue ShowTHCurrentInCurValuesPanelCall onto the row's dispatcher.
        /// </summary>
        delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Shows or collapses the humidifier-current row. If the caller is already on the row's
        /// thread, the height changes at once. Otherwise the change is queued with BeginInvoke and
        /// happens after this method returns.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            // CheckAccess is true only on the thread that owns the row, the one place its Height
            // may be set directly.
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }

        /// <summary>
        /// Height 45 shows the row and 0 hides it. The row definition stays in the grid either way,
        /// so rows below it keep their indexes.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Delegate type used to queue SetHVACStateCall.
        /// </summary>
        delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Always queues the style change with BeginInvoke, even on the UI thread, so the border
        /// updates only after the current dispatcher work finishes. Calls queued at the same
        /// priority run in the order they were queued.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// Applies hvacOnStyle for true and hvacOffStyle for false.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Decodes one AO type register into its localized label and records the type in
        /// ao_type[ao_index]. ao_index must be 0 to 3, or the array write throws. Example: value 2
        /// shows the "hot_water" text and stores HOT_WATER, which later lets UpdateUI show register
        /// 224.
        /// </summary>
        private void UpdateAOType(TextBlock txt, ushort value, int ao_index)
        {
            switch (value)
            {
                case 0:
                    UpdateTextBlock(txt, Res2Str("unused"));
                    ao_type[ao_index] = AO_TYPE.UNUSED; break;
                case 1:
                    UpdateTextBlock(txt, Res2Str("cooling"));
                    ao_type[ao_index] = AO_TYPE.COOLING; break;
                case 2:
                    UpdateTextBlock(txt, Res2Str("hot_water"));
                    ao_type[ao_index] = AO_TYPE.HOT_WATER; break;
                case 3:
                    UpdateTextBlock(txt, Res2Str("humidify"));
                    ao_type[ao_index] = AO_TYPE.HUMI; break;
                case 4:
                    UpdateTextBlock(txt, Res2Str("dehumi"));
                    ao_type[ao_index] = AO_TYPE.DEHUMI; break;
                case 5:
                    UpdateTextBlock(txt, Res2Str("air_blow"));
                    ao_type[ao_index] = AO_TYPE.AIRBLOW; break;
                case 6:
                    UpdateTextBlock(txt, Res2Str("heating"));
                    ao_type[ao_index] = AO_TYPE.HEATING; break;
                case 7:
                    UpdateTextBlock(txt, Res2Str("cooling_defrost"));
                    ao_type[ao_index] = AO_TYPE.COOLING_DEHUMI; break;
                // Codes above 7 show a fixed "unknown" that does not go through Res2Str. They
                // count as UNUSED, so they enable no proportion reading.
                default:
                    UpdateTextBlock(txt, "unknown");
                    ao_type[ao_index] = AO_TYPE.UNUSED;
                    break;
            }
        }

        /// <summary>
        /// Turns the controller's weekday code, 1 for Sunday through 7 for Saturday, into a
        /// localized name. 0 or anything above 7 gives the fixed text "unknown". DayOfWeekToU16
        /// produces the same numbering when the clock is written.
        /// </summary>
        private string GetDayOfWeek(int value)
        {
            switch (value)
            {
                case 1: return Res2Str("sunday");
                case 2: return Res2Str("monday");
                case 3: return Res2Str("tuesday");
                case 4: return Res2Str("wednesday");
                case 5: return Res2Str("thursday");
                case 6: return Res2Str("friday");
                case 7: return Res2Str("saturday");

            }
            return "unknown";
        }

        /// <summary>
        /// Decodes one register snapshot into the whole view. Each value is found by register
        /// address through the CalAddress helpers, and signed readers are used where a value can go
        /// negative. Values kept in tenths are multiplied by 0.1 and printed with one decimal.
        /// Besides the visible controls, the call refreshes ao_type, bRemoteStop and bHaronStop,
        /// which the proportion readings and the flicker timer depend on. The snapshot must reach
        /// every register read here, up to 394.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty snapshot returns at once, leaving the previous display and flags
            // untouched.
            if (data == null) return;
            if (data.Length == 0) return;

            // Scratch holders reused for every register below. Each read overwrites them, so no
            // value carries from one section to the next.
            short shortCurValue = 0;
            ushort ushortCurValue = 0;

            string strCurValue;

            // pos is a byte offset into data, reset for each bit-field register through
            // mGetConverterAddressPos. The bit tests then read the byte at pos or at pos + 1.
            int pos = 0;

            // Builds "year/month/day hour:minute:second(weekday)" from registers 200 to 206, the
            // same seven registers btnParamSetupClock_Click writes. The year register holds the
            // year minus 2000, so 2000 is added back. D2 pads to two digits, so month 3 and minute
            // 5 print as "03" and "05".
            strCurValue = string.Format("{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}({6})",
                CalAddress.mGetConverterAddrToUInt16(data, 205) + 2000,
                CalAddress.mGetConverterAddrToUInt16(data, 204),
                CalAddress.mGetConverterAddrToUInt16(data, 203),
                CalAddress.mGetConverterAddrToUInt16(data, 200),
                CalAddress.mGetConverterAddrToUInt16(data, 201),
                CalAddress.mGetConverterAddrToUInt16(data, 202),
                GetDayOfWeek(CalAddress.mGetConverterAddrToUInt16(data, 206)));
            UpdateTextBlock(txtClock, strCurValue);

            // All four slots start as UNUSED and are then set from registers 319 to 322 below,
            // before any Count on the table.
            int i;
            for (i = 0; i < ao_type.Length; i++)
            {
                ao_type[i] = AO_TYPE.UNUSED;
            }

            // Registers 319 to 322 hold the type codes of AO1 to AO4 and fill slots 0 to 3. This
            // must run before the Count checks further down, which read the table.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateAOType(txtAOSetup1Type, ushortCurValue, 0);

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateAOType(txtAOSetup2Type, ushortCurValue, 1);

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 321);
            UpdateAOType(txtAOSetup3Type, ushortCurValue, 2);

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateAOType(txtAOSetup4Type, ushortCurValue, 3);

            // Register 207 is a bit field of output states, and each bit of the byte at pos + 1
            // drives one LED. The same byte drives the unit animation at the end of this method,
            // so the LED bits and the animation bits describe the same outputs.
            pos = CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[pos + 1], 0x01, imgOutputFan1);
            SetLEDForSystem(data[pos + 1], 0x02, imgOutputFan2);
            SetLEDForSystem(data[pos + 1], 0x04, imgOutputSV1);
            SetLEDForSystem(data[pos + 1], 0x08, imgOutputComp1);
            SetLEDForSystem(data[pos + 1], 0x10, imgOutputSV2);
            SetLEDForSystem(data[pos + 1], 0x20, imgOutputComp2);
            SetLEDForSystem(data[pos + 1], 0x40, imgOutputHH1);
            SetLEDForSystem(data[pos + 1], 0x80, imgOutputAlarm);

            // Register 208 continues the output bits: 0x01 to 0x08 are RH1 to RH4, which also
            // switch the Heater animation below, then HH2, water supply and water drain. Bit 0x80
            // is not shown.
            pos = CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[pos + 1], 0x01, imgOutputRH1);
            SetLEDForSystem(data[pos + 1], 0x02, imgOutputRH2);
            SetLEDForSystem(data[pos + 1], 0x04, imgOutputRH3);
            SetLEDForSystem(data[pos + 1], 0x08, imgOutputRH4);
            SetLEDForSystem(data[pos + 1], 0x10, imgOutputHH2);
            SetLEDForSystem(data[pos + 1], 0x20, imgOutputWaterSupply);
            SetLEDForSystem(data[pos + 1], 0x40, imgOutputWaterDrain);


            // Signed tenths: a raw 235 prints "23.5℃" and a raw -15 prints "-1.5℃".
            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 211);
            strCurValue = string.Format("{0:F1}℃", shortCurValue * 0.1);
            UpdateTextBlock(curTemper, strCurValue);

            // Humidity follows the same tenths rule, so a raw 455 prints "45.5%".
            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 212);
            strCurValue = string.Format("{0:F1}%", shortCurValue * 0.1);
            UpdateTextBlock(curHumid, strCurValue);

            // AO1 to AO4 output levels from registers 213 to 216, printed as whole percent with no
            // scaling.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 213);
            strCurValue = string.Format("{0}%", ushortCurValue);
            UpdateTextBlock(txtAO1, strCurValue);

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 214);
            strCurValue = string.Format("{0}%", ushortCurValue);
            UpdateTextBlock(txtAO2, strCurValue);

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 215);
            strCurValue = string.Format("{0}%", ushortCurValue);
            UpdateTextBlock(txtAO3, strCurValue);

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 216);
            strCurValue = string.Format("{0}%", ushortCurValue);
            UpdateTextBlock(txtAO4, strCurValue);

            

            // Register 328 enables the AI1 sensor. Only the value 1 counts as used; any other code
            // hides the reading at 217 and prints "-".
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 328);
            if (ushortCurValue == 1)
            {
                UpdateTextBlock(txtSensorSetupAI1, Res2Str("used"));

                shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 217);
                strCurValue = string.Format("{0:F1}℃", shortCurValue * 0.1);
                UpdateTextBlock(txtHotWaterTemp, strCurValue);
            }
            else
            {
                UpdateTextBlock(txtSensorSetupAI1, Res2Str("unused"));

                UpdateTextBlock(txtHotWaterTemp, "-");

            }
            // Register 329 enables AI2 and gates the reading at 218 by the same rule.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 329);
            if (ushortCurValue == 1)
            {
                UpdateTextBlock(txtSensorSetupAI2, Res2Str("used"));

                shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 218);
                strCurValue = string.Format("{0:F1}℃", shortCurValue * 0.1);
                UpdateTextBlock(txtColdWaterInTemp, strCurValue);
            }
            else
            {
                UpdateTextBlock(txtSensorSetupAI2, Res2Str("unused"));

                UpdateTextBlock(txtColdWaterInTemp, "-");
            }
            // Register 330 enables AI3 and gates the reading at 219 by the same rule.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 330);
            if (ushortCurValue == 1)
            {
                UpdateTextBlock(txtSensorSetupAI3, Res2Str("used"));

                shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 219);
                strCurValue = string.Format("{0:F1}℃", shortCurValue * 0.1);
                UpdateTextBlock(txtColdWaterOutTemp, strCurValue);
            }
            else
            {
                UpdateTextBlock(txtSensorSetupAI3, Res2Str("unused"));

                UpdateTextBlock(txtColdWaterOutTemp, "-");
            }

            // A proportion is shown only if at least one of the four AOs is set to the matching
            // type; otherwise "-" is shown. Example: if AO2 alone is COOLING, register 223 is
            // shown and registers 224 to 226 print "-". The types AIRBLOW, HEATING and
            // COOLING_DEHUMI gate nothing here.
            int cnt = ao_type.Count(x => x == AO_TYPE.COOLING);
            if (cnt > 0)
            {
                ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 223);
                strCurValue = string.Format("{0}%", ushortCurValue);
                UpdateTextBlock(txtCoolingProp, strCurValue);
            }
            else
                UpdateTextBlock(txtCoolingProp, "-");

            // Hot water proportion from register 224, shown only when some AO is HOT_WATER.
            cnt = ao_type.Count(x => x == AO_TYPE.HOT_WATER);
            if (cnt > 0)
            {
                ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 224);
                strCurValue = string.Format("{0}%", ushortCurValue);
                UpdateTextBlock(txtHotWaterProp, strCurValue);
            }
            else
                UpdateTextBlock(txtHotWaterProp, "-");

            // Humidify proportion from register 225, gated on HUMI.
            cnt = ao_type.Count(x => x == AO_TYPE.HUMI);
            if (cnt > 0)
            {
                ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 225);
                strCurValue = string.Format("{0}%", ushortCurValue);
                UpdateTextBlock(txtHumiProp, strCurValue);
            }
            else
                UpdateTextBlock(txtHumiProp, "-");

            // Dehumidify proportion from register 226, gated on DEHUMI.
            cnt = ao_type.Count(x => x == AO_TYPE.DEHUMI);
            if (cnt > 0)
            {
                ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 226);
                strCurValue = string.Format("{0}%", ushortCurValue);
                UpdateTextBlock(txtDehumiProp, strCurValue);
            }
            else
                UpdateTextBlock(txtDehumiProp, "-");
            

            // Register 271 is the humidifier type. Only code 1, listed as "electrode" by the type
            // dialog, shows the current row and fills it from register 227 in tenths of an ampere.
            // Any other code collapses the row and leaves its last text in place.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 271);
            if (ushortCurValue == 1)
            {
                shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 227);
                strCurValue = string.Format("{0:F1}A", shortCurValue * 0.1);
                UpdateTextBlock(curHumidCurrent, strCurValue);

                ShowTHCurrentInCurValuesPanel(HumidCurrentInCurValuesPanel,true);
            }
            else
                ShowTHCurrentInCurValuesPanel(HumidCurrentInCurValuesPanel,false);

            // Registers 229 and 230 are tried in order. The first one above zero is shown in
            // seconds, and if neither is, the text is blanked. A negative raw value counts as not
            // set, because the reader is signed.
            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 229);
            if (shortCurValue > 0)
            {
                strCurValue = string.Format("{0}{1}", shortCurValue, Res2Str("sec"));
                UpdateTextBlock(txtDelayTime, strCurValue);
            }
            else
            {
                shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 230);
                if (shortCurValue > 0)
                {
                    strCurValue = string.Format("{0}{1}", shortCurValue, Res2Str("sec"));
                    UpdateTextBlock(txtDelayTime, strCurValue);
                }
                else
                {
                    UpdateTextBlock(txtDelayTime, "");
                }
            }
            // Air blow and heating proportions, registers 231 and 232, are shown unconditionally
            // in whole percent.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 231);
            strCurValue = string.Format("{0}%", ushortCurValue);
            UpdateTextBlock(txtAirBlowProp, strCurValue);

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 232);
            strCurValue = string.Format("{0}%", ushortCurValue);
            UpdateTextBlock(txtHeatingProp, strCurValue);


            // Register 249 carries run-state bits. The byte at pos + 1 holds power (0x01), the
            // cooling, heating, humidify and dehumidify modes (0x04 to 0x20) and test run (0x40).
            // The byte at pos holds the system fan (0x02) and the two stop flags. imgPower_MouseUp
            // reads the same register from recent_data[49].
            pos = CalAddress.mGetConverterAddressPos(249);
            SetImagePowerButton(imgPower, data[pos + 1], 0x01);
            SetLEDForSystem(data[pos + 0], 0x02, imgSystemFan);

            // Each mode border is set on or off on every call, so a mode that stops is cleared by
            // the next snapshot.
            if ((data[pos + 1] & 0x04) > 0) SetHVACState(bdCooing, true); else SetHVACState(bdCooing, false);
            if ((data[pos + 1] & 0x08) > 0) SetHVACState(bdHeating, true); else SetHVACState(bdHeating, false);
            if ((data[pos + 1] & 0x10) > 0) SetHVACState(bdHumid, true); else SetHVACState(bdHumid, false);
            if ((data[pos + 1] & 0x20) > 0) SetHVACState(bdDehumid, true); else SetHVACState(bdDehumid, false);
            
            SetLEDForSystem(data[pos + 1], 0x40, imgSystemTestRun);

            // Only the flags are stored here. The flicker timer applies them on its next tick, so
            // the labels react up to a second later.
            bRemoteStop = (data[pos + 0] & 0x08) > 0;
            bHaronStop = (data[pos + 0] & 0x10) > 0;

            // Register 250 holds warnings. The byte at pos + 1 covers fans, compressors, the two
            // sensors, the filter and water leakage. Bits 0x01 to 0x10 of the byte at pos cover
            // the temperature, humidity and humidifier alarms.
            pos = CalAddress.mGetConverterAddressPos(250);
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnFan1);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnFan2);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnComp1);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnComp2);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnTempSensor);
            SetLEDForWarning(data[pos + 1], 0x20, imgWarnHumiSensor);
            SetLEDForWarning(data[pos + 1], 0x40, imgWarnFilterDP);
            SetLEDForWarning(data[pos + 1], 0x80, imgWarnWL);
            SetLEDForWarning(data[pos + 0], 0x01, imgWarnLowTemp);
            SetLEDForWarning(data[pos + 0], 0x02, imgWarnHighTemp);
            SetLEDForWarning(data[pos + 0], 0x04, imgWarnLowHumi);
            SetLEDForWarning(data[pos + 0], 0x08, imgWarnHighHumi);
            SetLEDForWarning(data[pos + 0], 0x10, imgWarnHumidifier);


            // Register 251 continues the warnings. The byte at pos + 1 covers heater, current
            // sensor, drain check, humidifier overcurrent, water supply, level meter, water
            // shortage and AI1. AI2 to AI4 are in the low bits of the byte at pos.
            pos = CalAddress.mGetConverterAddressPos(251);
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnHeater);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnCurrentSensor);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnDrainCheck3);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnHumidifierOvercurrent);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnWaterSupply);
            SetLEDForWarning(data[pos + 1], 0x20, imgWarnWaterLevelMeterCheck);
            SetLEDForWarning(data[pos + 1], 0x40, imgWarnWaterShortage);
            SetLEDForWarning(data[pos + 1], 0x80, imgWarnAI1Sensor);
            SetLEDForWarning(data[pos + 0], 0x01, imgWarnAI2Sensor);
            SetLEDForWarning(data[pos + 0], 0x02, imgWarnAI3Sensor);
            SetLEDForWarning(data[pos + 0], 0x04, imgWarnAI4Sensor);



            
            // Setpoints and deviations, registers 253 to 258, are all signed tenths. The setup
            // buttons write them back with scale 10.
            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 253);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", shortCurValue * 0.1));

            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 254);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", shortCurValue * 0.1));

            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 255);
            UpdateTextBlock(txtSetupDevCooling, string.Format("{0:F1}℃", shortCurValue * 0.1));


            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 256);
            UpdateTextBlock(txtSetupDevHeating, string.Format("{0:F1}℃", shortCurValue * 0.1));

            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 257);
            UpdateTextBlock(txtSetupDevHumidify, string.Format("{0:F1}%", shortCurValue * 0.1));

            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 258);
            UpdateTextBlock(txtSetupDevDehumidify, string.Format("{0:F1}%", shortCurValue * 0.1));

            // Delay parameters 259 to 264 are in whole seconds, and 0 means the delay is off,
            // printed as "unused". The matching click handlers offer 0 as the same "unused" entry.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 259);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtParamSetupOutageRecovery, Res2Str("unused"));
            else
                UpdateTextBlock(txtParamSetupOutageRecovery, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 260);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtParamSetupStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtParamSetupStopDelay, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 261);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtParamSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtParamSetupCoolingDelay, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtParamSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtParamSetupHeatingDelay, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));


            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtParamSetupHumidDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtParamSetupHumidDelay, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtParamSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtParamSetupPumpDown, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));

            // The dehumidify stop temperature is read unsigned, in tenths, with 0 as "unused": a
            // raw 25 prints "2.5℃".
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 265);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtParamSetupDeHumidStopTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtParamSetupDeHumidStopTemp, string.Format("{0:F1}℃", ushortCurValue * 0.1));

            // Cooling step mode. Codes 0 to 4 match the list in btnOSSetupCoolingStep_Click, and
            // code 4 prints the fixed text "Stand-by" in both places.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 266);
            switch (ushortCurValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupCoolingStep, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupCoolingStep, Res2Str("step1"));
                    break;
                case 2:
                    UpdateTextBlock(txtOSSetupCoolingStep, Res2Str("step2"));
                    break;
                case 3:
                    UpdateTextBlock(txtOSSetupCoolingStep, Res2Str("proportion"));
                    break;
                case 4:
                    UpdateTextBlock(txtOSSetupCoolingStep, "Stand-by");
                    break;
                default:
                    UpdateTextBlock(txtOSSetupCoolingStep, "unknown");
                    break;
            }

            // Heating step mode, codes 0 to 5. Code 5 is proportional, and anything higher prints
            // "unknown".
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 267);
            switch (ushortCurValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("step1"));
                    break;
                case 2:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("step2"));
                    break;
                case 3:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("step3"));
                    break;
                case 4:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("step4"));
                    break;
                case 5:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("proportion"));
                    break;
                default:
                    UpdateTextBlock(txtOSSetupHeatingStep, "unknown");
                    break;
            }

            // Humidify step mode. Code 1 uses the "step" text and code 2 is proportional.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 268);
            switch (ushortCurValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupHumidStep, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupHumidStep, Res2Str("step"));
                    break;
                case 2:
                    UpdateTextBlock(txtOSSetupHumidStep, Res2Str("proportion"));
                    break;
                default:
                    UpdateTextBlock(txtOSSetupHumidStep, "unknown");
                    break;
            }

            // Dehumidify step mode, codes 0 to 3, where 3 is proportional.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 269);
            switch (ushortCurValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupDehumidStep, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupDehumidStep, Res2Str("step1"));
                    break;
                case 2:
                    UpdateTextBlock(txtOSSetupDehumidStep, Res2Str("step2"));
                    break;
                case 3:
                    UpdateTextBlock(txtOSSetupDehumidStep, Res2Str("proportion"));
                    break;
                default:
                    UpdateTextBlock(txtOSSetupDehumidStep, "unknown");
                    break;
            }

            // Whether humidity is controlled while cooling: 0 is unused and 1 is used.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 270);
            switch (ushortCurValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupCoolingHumid, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupCoolingHumid, Res2Str("used"));
                    break;
                default:
                    UpdateTextBlock(txtOSSetupCoolingHumid, "unknown");
                    break;
            }

            // Second read of register 271, this time shown as text. The same value also decided
            // above whether the current row is shown.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 271);
            switch (ushortCurValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupHumidifierType, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupHumidifierType, Res2Str("electrode"));
                    break;
                case 2:
                    UpdateTextBlock(txtOSSetupHumidifierType, Res2Str("heat_type"));
                    break;
                default:
                    UpdateTextBlock(txtOSSetupHumidifierType, "unknown");
                    break;
            }

            // Electrode voltage code. Codes 0 to 4 map to 220V through 480V, the same codes the
            // voltage dialog offers.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 272);
            switch (ushortCurValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "220V");
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "380V");
                    break;
                case 2:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "440V");
                    break;
                case 3:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "460V");
                    break;
                case 4:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "480V");
                    break;
                default:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "unknown");
                    break;
            }

            // Humidifier capacity is shown in whole kilograms. Its dialog accepts 2 to 45.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 273);
            UpdateTextBlock(txtOSSetupSetupCapacity, string.Format("{0}㎏", ushortCurValue));

            // Drain count is shown in whole counts. Its dialog accepts 7 to 15.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 274);
            UpdateTextBlock(txtOSSetupDrainCount, string.Format("{0}{1}", ushortCurValue, Res2Str("count")));


            // Register 275 holds the contact type of each input: a set bit prints "N.C." and a
            // clear bit prints "N.O.". Halon and remote use the low two bits of the byte at pos.
            pos = CalAddress.mGetConverterAddressPos(275);
            UpdateTextBlock(txtCPFan1, (data[pos + 1] & 0x01) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPFan2, (data[pos + 1] & 0x02) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPComp1, (data[pos + 1] & 0x04) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPComp2, (data[pos + 1] & 0x08) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHeating, (data[pos + 1] & 0x10) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHotWater, (data[pos + 1] & 0x20) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPWL, (data[pos + 1] & 0x40) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPFilterDP, (data[pos + 1] & 0x80) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHalon, (data[pos + 0] & 0x01) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPRemote, (data[pos + 0] & 0x02) > 0 ? "N.C." : "N.O.");

            // Input delays for registers 277 to 286 are in whole seconds, with 0 meaning unused.
            // Each matching button reads recent_data at the address minus 200 to tell whether the
            // delay is unused now.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 277);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtISTSetupAirblower1, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupAirblower1, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtISTSetupAirblower2, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupAirblower2, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtISTSetupComp1, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupComp1, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 280);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtISTSetupComp2, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupComp2, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 281);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtISTSetupHeater, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupHeater, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 282);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtISTSetupHotWaterControl, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupHotWaterControl, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 283);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtISTSetupWaterLeakage, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupWaterLeakage, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 284);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtISTSetupFilterDP, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupFilterDP, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 285);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtISTSetupHalon, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupHalon, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 286);
            if (ushortCurValue == 0)
                UpdateTextBlock(txtISTSetupRemoteStop, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupRemoteStop, string.Format("{0}{1}", ushortCurValue, Res2Str("sec")));

            // -401 is the "unused" marker, one tenth below the -40.0℃ minimum, matching the -401
            // sentinel the alarm click handlers write back.
            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 290);
            if (shortCurValue == -401)
                UpdateTextBlock(txtAlarmSetupLowTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupLowTemp, string.Format("{0:F1}℃", shortCurValue * 0.1));

            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 291);
            if (shortCurValue == -401)
                UpdateTextBlock(txtAlarmSetupHighTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupHighTemp, string.Format("{0:F1}℃", shortCurValue * 0.1));

            // The humidity alarms use -1 rather than -401 as their unused marker, matching their
            // click handlers.
            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 292);
            if (shortCurValue == -1)
                UpdateTextBlock(txtAlarmSetupLowHumi, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupLowHumi, string.Format("{0:F1}%", shortCurValue * 0.1));

            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 293);
            if (shortCurValue == -1)
                UpdateTextBlock(txtAlarmSetupHighHumi, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupHighHumi, string.Format("{0:F1}%", shortCurValue * 0.1));


            // Accumulated run hours from registers 294 to 303. They are read unsigned, so each
            // counter can show up to 65535 hours.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 294);
            UpdateTextBlock(txtFan1AccumTime, string.Format("{0}{1}", ushortCurValue, Res2Str("hours")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 295);
            UpdateTextBlock(txtFan2AccumTime, string.Format("{0}{1}", ushortCurValue, Res2Str("hours")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 296);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", ushortCurValue, Res2Str("hours")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 297);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", ushortCurValue, Res2Str("hours")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 298);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", ushortCurValue, Res2Str("hours")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 299);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", ushortCurValue, Res2Str("hours")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 300);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", ushortCurValue, Res2Str("hours")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 301);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", ushortCurValue, Res2Str("hours")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 302);
            UpdateTextBlock(txtHumiAccumTime, string.Format("{0}{1}", ushortCurValue, Res2Str("hours")));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 303);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", ushortCurValue, Res2Str("hours")));

            // Temperature, humidity and current calibrations, registers 309 to 311, in signed
            // tenths: a raw -12 prints "-1.2℃".
            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 309);
            UpdateTextBlock(txtSensorSetupTempCal, string.Format("{0:F1}℃", shortCurValue * 0.1));

            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 310);
            UpdateTextBlock(txtSensorSetupHumiCal, string.Format("{0:F1}%", shortCurValue * 0.1));

            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 311);
            UpdateTextBlock(txtSensorSetupCurrentCal, string.Format("{0:F1}A", shortCurValue * 0.1));

            // The AI calibrations at 312 to 314 use mGetConverterAddrToSByteIgnoreHighBit instead
            // of the 16-bit reader, with the same tenths display. Their dialogs accept -9.9 to
            // 9.9.
            shortCurValue = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 312);
            UpdateTextBlock(txtSensorSetupAI1Cal, string.Format("{0:F1}℃", shortCurValue * 0.1));

            shortCurValue = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 313);
            UpdateTextBlock(txtSensorSetupAI2Cal, string.Format("{0:F1}℃", shortCurValue * 0.1));

            shortCurValue = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 314);
            UpdateTextBlock(txtSensorSetupAI3Cal, string.Format("{0:F1}℃", shortCurValue * 0.1));

            // The AO corrections at 323 to 326 use the same reader but print whole percent. Their
            // dialogs accept -20 to 20.
            shortCurValue = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 323);
            UpdateTextBlock(txtAOSetup1Correction, string.Format("{0}%", shortCurValue));

            shortCurValue = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 324);
            UpdateTextBlock(txtAOSetup2Correction, string.Format("{0}%", shortCurValue));

            shortCurValue = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 325);
            UpdateTextBlock(txtAOSetup3Correction, string.Format("{0}%", shortCurValue));

            shortCurValue = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 326);
            UpdateTextBlock(txtAOSetup4Correction, string.Format("{0}%", shortCurValue));


            // Air blow mode. Manual (0) hides the fan limit buttons and auto (1) shows them. Any
            // other code shows "unknown" and leaves the buttons as they were.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 334);

            switch (ushortCurValue)
            {
                case 0:
                    UpdateTextBlock(txtSetupAirBlowMode, Res2Str("manual"));
                    ShowControl(btnSetupFanLowerLimit, false);
                    ShowControl(btnSetupFanUpperLimit, false);
                    break;
                case 1:
                    UpdateTextBlock(txtSetupAirBlowMode, Res2Str("auto"));
                    ShowControl(btnSetupFanLowerLimit, true);
                    ShowControl(btnSetupFanUpperLimit, true); 
                    break;
                default:
                    UpdateTextBlock(txtSetupAirBlowMode, "unknown");
                    break;
            }

            // Manual airblower level and the fan limits, registers 335 to 337, in signed whole
            // percent.
            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(txtSetupAirBlowerManualControl, string.Format("{0}%", shortCurValue));

            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(txtSetupFanLowerLimit, string.Format("{0}%", shortCurValue));

            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 337);
            UpdateTextBlock(txtSetupFanUpperLimit, string.Format("{0}%", shortCurValue));

            // Hot water control mode: single (0) or dual (1).
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 338);

            switch (ushortCurValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupHotWaterControlMode, Res2Str("single"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupHotWaterControlMode, Res2Str("dual"));
                    break;
                default:
                    UpdateTextBlock(txtOSSetupHotWaterControlMode, "unknown");
                    break;
            }

            // Hot water control condition: input (0) or temperature (1).
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 339);
            
            switch (ushortCurValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupHotWaterControlCondition, Res2Str("input"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupHotWaterControlCondition, Res2Str("temper"));
                    break;
                default:
                    UpdateTextBlock(txtOSSetupHotWaterControlCondition, "unknown");
                    break;
            }

            // Hot water setpoint, register 340, in signed tenths.
            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 340);
            UpdateTextBlock(txtSetupHotWaterControl, string.Format("{0:F1}℃", shortCurValue * 0.1));

            

            // Hot water deviation, register 341, in signed tenths.
            shortCurValue = CalAddress.mGetConverterAddrToInt16(data, 341);
            UpdateTextBlock(txtSetupDevHotWaterControl, string.Format("{0:F1}℃", shortCurValue * 0.1));

            

            // Blower use flags, registers 342 and 343. Only the value 1 reads as used.
            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 342);
            if (ushortCurValue == 1)
                UpdateTextBlock(txtParamSetupAirBlower1Use, Res2Str("used"));
            else
                UpdateTextBlock(txtParamSetupAirBlower1Use, Res2Str("unused"));

            ushortCurValue = CalAddress.mGetConverterAddrToUInt16(data, 343);
            if (ushortCurValue == 1)
                UpdateTextBlock(txtParamSetupAirBlower2Use, Res2Str("used"));
            else
                UpdateTextBlock(txtParamSetupAirBlower2Use, Res2Str("unused"));

            // Register 394 holds one output-range bit per AO, 0x01 to 0x08 for AO1 to AO4. A set
            // bit selects the ranges starting at 1V, 2V and 4mA, and a clear bit the ranges
            // starting at zero. ChangeAO flips these bits.
            pos = CalAddress.mGetConverterAddressPos(394);
            UpdateTextBlock(txtAOSetup1, (data[pos + 1] & 0x01) > 0 ?
                "1~5V, 2~10V, 4~20㎃" : "0~5V, 0~10V, 0~20㎃");

            UpdateTextBlock(txtAOSetup2, (data[pos + 1] & 0x02) > 0 ?
                "1~5V, 2~10V, 4~20㎃" : "0~5V, 0~10V, 0~20㎃");

            UpdateTextBlock(txtAOSetup3, (data[pos + 1] & 0x04) > 0 ?
                "1~5V, 2~10V, 4~20㎃" : "0~5V, 0~10V, 0~20㎃");

            UpdateTextBlock(txtAOSetup4, (data[pos + 1] & 0x08) > 0 ?
                "1~5V, 2~10V, 4~20㎃" : "0~5V, 0~10V, 0~20㎃");

            // Animation
            pos = CalAddress.mGetConverterAddressPos(207) + 1;
            // The animation reads the same byte of register 207 as the output LEDs. Fan 1 or fan 2
            // (0x01, 0x02) runs all three air flows together.
            if ((data[pos] & 0x01) > 0 || (data[pos] & 0x02) > 0)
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
            // The evaporator runs if any of SV1, Comp1, SV2 or Comp2 (0x04 to 0x20) is on.
            if ((data[pos] & 0x04) > 0 || (data[pos] & 0x08) > 0 || (data[pos] & 0x10) > 0 || (data[pos] & 0x20) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);
            // Each refrigerant pipe follows its own pair: cycle 1 runs on SV1 or Comp1 (0x04,
            // 0x08), cycle 2 on SV2 or Comp2 (0x10, 0x20).
            if ((data[pos] & 0x04) > 0 || (data[pos] & 0x08) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);
            if ((data[pos] & 0x10) > 0 || (data[pos] & 0x20) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);
            // Each solenoid valve follows its own bit alone: SV1 is 0x04 and SV2 is 0x10.
            if ((data[pos] & 0x04) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            if ((data[pos] & 0x10) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);
            // A running compressor also runs its condenser and condenser fan. Cycle 1 follows 0x08
            // and cycle 2 follows 0x20.
            if ((data[pos] & 0x08) > 0)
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
            if ((data[pos] & 0x20) > 0)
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
            // "Stream" follows HH1, bit 0x40.
            if ((data[pos] & 0x40) > 0)
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);


            // Any of RH1 to RH4, the low four bits of register 208, runs the heater animation.
            pos = CalAddress.mGetConverterAddressPos(208) + 1;
            if ((data[pos] & 0x01) > 0 || (data[pos] & 0x02) > 0 || (data[pos] & 0x04) > 0 || (data[pos] & 0x08) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);
        }

        /// <summary>
        /// Every value handler passes the register address, a scale and the accepted range. The
        /// scale is 10 where UpdateUI shows the register in tenths and 1 where it shows whole
        /// units. Here a setpoint of -40.0 to 70.0℃ goes to register 253.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 253, 10, Range2Str("-40.0~70.0", "℃"), -40, 70);
        }

        /// <summary>
        /// Humidity setpoint, 0.0 to 100.0% in tenths, to register 254.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 254, 10, Range2Str("0.0~100.0%", "%"), 0, 100);
        }

        /// <summary>
        /// Hot water setpoint to register 340, in tenths.
        /// </summary>
        private void btnSetupHotWaterControl_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("hot_water_control"), txtSetupHotWaterControl.Text, "℃", 340, 10, Range2Str("0.0~100.0", "℃"), -20, 100);
        }

        /// <summary>
        /// List handlers pass the cached value at recent_data[address minus 200] as the current
        /// choice, here 134 for register 334. Their list entries are keyed by the same codes
        /// UpdateUI decodes.
        /// </summary>
        private void btnSetupAirBlowMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, Res2Str("manual"));
            listItem.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("air_blow_mode"),
                controller.recent_data[134],
                334,
                true,
                listItem);
        }

        /// <summary>
        /// Whole-percent values use scale 1. The manual airblower level goes to 335, 0 to 100%.
        /// </summary>
        private void btnSetupAirBlowerManualControl_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("airblower_manual_control"),
                txtSetupAirBlowerManualControl.Text, "%", 335, 1, Range2Str("0~100%", "%"), 0, 100);
        }

        /// <summary>
        /// Fan lower limit, register 336. The button is only shown while the air blow mode is auto.
        /// </summary>
        private void btnSetupFanLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("fan_lower_limit"),
                txtSetupFanLowerLimit.Text, "%", 336, 1, Range2Str("0~100%", "%"), 0, 100);
        }

        /// <summary>
        /// Fan upper limit, register 337. Like the lower limit, its button is only shown in auto
        /// mode.
        /// </summary>
        private void btnSetupFanUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("fan_upper_limit"),
                txtSetupFanUpperLimit.Text, "%", 337, 1, Range2Str("0~100%", "%"), 0, 100);
        }

        /// <summary>
        /// Deviations go to registers 255 to 258 and 341 in tenths. All but humidify accept 0.1 to
        /// 20.0, so zero cannot be typed.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupDevCooling.Text, "℃", 255, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupDevHeating.Text, "℃", 256, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Humidify deviation accepts 1.0 to 20.0%.
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupDevHumidify.Text, "%", 257, 10, Range2Str("1.0~20.0", "%"), 1, 20);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDevDehumidify.Text, "%", 258, 10, Range2Str("0.1~20.0", "%"), 0.1, 20);
        }

        private void btnSetupDevHotWaterControl_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("hot_water_control_dev"), txtSetupDevHotWaterControl.Text, "℃", 341, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        /// <summary>
        /// The single-matched-value form adds a special entry: the value 0, labelled "unused". The
        /// last argument tells the dialog whether the controller holds 0 now, read from
        /// recent_data[59] for register 259. Numeric entries must be 1 to 250 seconds.
        /// </summary>
        private void btnParamSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtParamSetupOutageRecovery.Text, Res2Str("sec"), 259, 1,
                 Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        /// <summary>
        /// Stop delay, register 260, same pattern with recent_data[60].
        /// </summary>
        private void btnParamSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtParamSetupStopDelay.Text, Res2Str("sec"), 260, 1,
                 Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        /// <summary>
        /// Cooling delay, register 261, with recent_data[61].
        /// </summary>
        private void btnParamSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtParamSetupCoolingDelay.Text, Res2Str("sec"), 261, 1,
                 Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[61] == 0);
        }

        /// <summary>
        /// Heating delay, register 262, with recent_data[62].
        /// </summary>
        private void btnParamSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtParamSetupHeatingDelay.Text, Res2Str("sec"), 262, 1,
                 Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        /// <summary>
        /// Humidify delay, register 263, with recent_data[63].
        /// </summary>
        private void btnParamSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtParamSetupHumidDelay.Text, Res2Str("sec"), 263, 1,
                 Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        /// <summary>
        /// Pump-down time, register 264, with recent_data[64].
        /// </summary>
        private void btnParamSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtParamSetupPumpDown.Text, Res2Str("sec"), 264, 1,
                 Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        /// <summary>
        /// Dehumidify stop temperature in tenths, 0.1 to 10.0℃, with 0 as unused, matching the
        /// unsigned read in UpdateUI.
        /// </summary>
        private void btnParamSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtParamSetupDeHumidStopTemp.Text, "℃", 265, 10,
                 Range2Str("0.1~10.0", "℃"), 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[65] == 0);
        }

        
        /// <summary>
        /// Blower 1 use flag, register 342, with the current choice from recent_data[142]. 0 is
        /// unused and 1 is used.
        /// </summary>
        private void btnParamSetupAirBlower1Use_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, Res2Str("unused"));
            listItem.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("air_blower1"),
                controller.recent_data[142],
                342,
                true,
                listItem);
        }

        /// <summary>
        /// Blower 2 use flag, register 343, from recent_data[143].
        /// </summary>
        private void btnParamSetupAirBlower2Use_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, Res2Str("unused"));
            listItem.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("air_blower2"),
                controller.recent_data[143],
                343,
                true,
                listItem);
        }

        /// <summary>
        /// The five entries match the switch on register 266 in UpdateUI, including the fixed
        /// "Stand-by" text for code 4.
        /// </summary>
        private void btnOSSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, Res2Str("unused"));
            listItem.Add(1, Res2Str("step1"));
            listItem.Add(2, Res2Str("step2"));
            listItem.Add(3, Res2Str("proportion"));
            listItem.Add(4, "Stand-by");

            SetupControllerListValue(Res2Str("cooling_step"),
                controller.recent_data[66],
                266,
                true,
                listItem);
        }


        /// <summary>
        /// Heating step codes 0 to 5 for register 267, where 5 is proportional.
        /// </summary>
        private void btnOSSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, Res2Str("unused"));
            listItem.Add(1, Res2Str("step1"));
            listItem.Add(2, Res2Str("step2"));
            listItem.Add(3, Res2Str("step3"));
            listItem.Add(4, Res2Str("step4"));
            listItem.Add(5, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("heating_step"),
                controller.recent_data[67],
                267,
                true,
                listItem);
        }

        /// <summary>
        /// Humidify step codes for register 268, with the current choice from recent_data[68].
        /// </summary>
        private void btnOSSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, Res2Str("unused"));
            listItem.Add(1, Res2Str("step1"));

            SetupControllerListValue(Res2Str("humi_step"),
                controller.recent_data[68],
                268,
                true,
                listItem);
        }

        /// <summary>
        /// Dehumidify step codes 0 to 3 for register 269.
        /// </summary>
        private void btnOSSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, Res2Str("unused"));
            listItem.Add(1, Res2Str("step1"));
            listItem.Add(2, Res2Str("step2"));
            listItem.Add(3, Res2Str("proportion"));


            SetupControllerListValue(Res2Str("dehumi_step"),
                controller.recent_data[69],
               269,
                true,
                listItem);
        }

        /// <summary>
        /// Humidity-in-cooling flag, register 270.
        /// </summary>
        private void btnOSSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, Res2Str("unused"));
            listItem.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("set_humi_in_cooling"),
                controller.recent_data[70],
                270,
                true,
                listItem);
        }

        /// <summary>
        /// Choosing code 1 here makes UpdateUI show the humidifier current row, because that row is
        /// gated on register 271 being 1.
        /// </summary>
        private void btnOSSetupHumidifierType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, Res2Str("unused"));
            listItem.Add(1, Res2Str("electrode"));
            listItem.Add(2, Res2Str("heat_type"));

            SetupControllerListValue(Res2Str("humidifier_type"),
                controller.recent_data[71],
                271,
                true,
                listItem);
        }

        /// <summary>
        /// Capacity goes through ParameterSetupControllerValue to register 273 as whole kilograms,
        /// 2 to 45.
        /// </summary>
        private void btnOSSetupSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humidifier_capacity"),
                txtOSSetupSetupCapacity.Text, "㎏", 273, 1, Range2Str("2~45", "㎏"), 2, 45);

        }

        /// <summary>
        /// Voltage codes 0 to 4 for register 272, with the same labels UpdateUI prints.
        /// </summary>
        private void btnOSSetupSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, "220V");
            listItem.Add(1, "380V");
            listItem.Add(2, "440V");
            listItem.Add(3, "460V");
            listItem.Add(4, "480V");


            SetupControllerListValue(Res2Str("electrode_volt"),
                controller.recent_data[72],
                272,
                true,
                listItem);
        }

        /// <summary>
        /// Drain count for register 274, whole counts from 7 to 15.
        /// </summary>
        private void btnOSSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("drain_count"),
                txtOSSetupDrainCount.Text, Res2Str("count"), 274, 1, Range2Str("7~15", Res2Str("count")), 7, 15);
        }

        
        /// <summary>
        /// Condition code for register 339: input (0) or temperature (1).
        /// </summary>
        private void btnOSSetupHotWaterControlCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, Res2Str("input"));
            listItem.Add(1, Res2Str("temper"));

            SetupControllerListValue(Res2Str("hot_water_control_condition"),
                controller.recent_data[139],
                339,
                true,
                listItem);

        }

        /// <summary>
        /// Mode code for register 338: single (0) or dual (1).
        /// </summary>
        private void btnOSSetupHotWaterControlMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, Res2Str("single"));
            listItem.Add(1, Res2Str("dual"));

            SetupControllerListValue(Res2Str("hot_water_control_mode"),
                controller.recent_data[138],
                338,
                true,
                listItem);
        }

        /// <summary>
        /// Flips one AO's output-range bit in register 394. While the controller runs, it refuses.
        /// Otherwise it reads the current bits from recent_data[recent_value_index], asks the user
        /// to confirm the opposite range, and on Yes hands the bit and its new state to
        /// SetupBitControl. Example: cached bits 0x05 with the AO2 mask 0x02 give bCur false, so
        /// the prompt offers the offset range and true is sent.
        /// </summary>
        private void ChangeAO(string name, ushort address, int recent_value_index, ushort mask)
        {
            string strOn = "1~5V, 2~10V, 4~20㎃";
            string strOff = "0~5V, 0~10V, 0~20㎃";
            string strCheck = string.Empty;
            

            // Output ranges can only be changed while the controller is stopped. A running
            // controller gets a notice and nothing is sent.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify")
                        , MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            else
            {
                // The cached value is cast to ushort, so only its low 16 bits are tested against
                // the mask.
                ushort recent_bits = (ushort)(controller.recent_data[recent_value_index]);

                bool bCur = (recent_bits & mask) > 0;

                // The prompt names the range the output would switch to, the opposite of the
                // current one.
                if (bCur)
                    strCheck = string.Format("{0}을 {1}으로 변경하시겠습니까?", name, strOff);
                else
                    strCheck = string.Format("{0}을 {1}으로 변경하시겠습니까?", name, strOn);

                // Only an explicit Yes sends anything. No, or closing the box, leaves the bit
                // alone.
                if (MessageBox.Show(strCheck,
                     Res2Str("check"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // The new state is the inverse of the cached bit. strOn and strOff are the
                    // same texts UpdateUI prints for a set and a clear bit.
                    SetupBitControl(name, address, mask, !bCur, strOn, strOff, true);
                }
            }
        }

        /// <summary>
        /// All four AO buttons share register 394 and cache index 194 and differ only in the mask,
        /// 0x01 to 0x08.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ChangeAO("AO1", 394, 194, 0x01);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ChangeAO("AO2", 394, 194, 0x02);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ChangeAO("AO3", 394, 194, 0x04);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ChangeAO("AO4", 394, 194, 0x08);
        }

        /// <summary>
        /// Opens the type list for one AO. The eight entries use the codes UpdateAOType decodes, so
        /// the two must change together.
        /// </summary>
        private void AOType(string item_name, int data_index, ushort address)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, Res2Str("unused"));
            listItem.Add(1, Res2Str("cooling"));
            listItem.Add(2, Res2Str("hot_water"));
            listItem.Add(3, Res2Str("humidify"));
            listItem.Add(4, Res2Str("dehumi"));
            listItem.Add(5, Res2Str("air_blow"));
            listItem.Add(6, Res2Str("heating"));
            listItem.Add(7, Res2Str("cooling_defrost"));

            SetupControllerListValue(item_name,
                controller.recent_data[data_index],
                address,
                true,
                listItem);
        }

        /// <summary>
        /// AO1 to AO4 types live at registers 319 to 322, cached at indexes 119 to 122.
        /// </summary>
        private void btnAOSetup1Type_Click(object sender, RoutedEventArgs e)
        {
            AOType("AO1 Type", 119, 319);
        }

        private void btnAOSetup2Type_Click(object sender, RoutedEventArgs e)
        {
            AOType("AO2 Type", 120, 320);
        }

        private void btnAOSetup3Type_Click(object sender, RoutedEventArgs e)
        {
            AOType("AO3 Type", 121, 321);
        }

        private void btnAOSetup4Type_Click(object sender, RoutedEventArgs e)
        {
            AOType("AO4 Type", 122, 322);
        }


        /// <summary>
        /// AO corrections, registers 323 to 326, in whole percent from -20 to 20.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao1_cal"),
                txtAOSetup1Correction.Text, "%", 323, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao2_cal"),
                txtAOSetup2Correction.Text, "%", 324, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao3_cal"),
                txtAOSetup3Correction.Text, "%", 325, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao4_cal"),
                txtAOSetup4Correction.Text, "%", 326, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        /// <summary>
        /// Input-delay handlers for registers 277 to 286 follow the parameter-delay pattern: 1 to
        /// 250 seconds, with 0 as "unused". recent_data[address minus 200] tells the dialog whether
        /// the delay is unused now.
        /// </summary>
        private void btnISTSetupAirblower1_Click(object sender, RoutedEventArgs e)
        {
            string subRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower1"), txtISTSetupAirblower1.Text, Res2Str("sec"), 277, 1,
                 subRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[77] == 0);
        }

        private void btnISTSetupAirblower2_Click(object sender, RoutedEventArgs e)
        {
            string subRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower2"), txtISTSetupAirblower2.Text, Res2Str("sec"), 278, 1,
                 subRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[78] == 0);
        }

        /// <summary>
        /// Compressor 1 delay, register 279, with recent_data[79].
        /// </summary>
        private void btnISTSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            string subRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1"), txtISTSetupComp1.Text, Res2Str("sec"), 279, 1,
                 subRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[79] == 0);
        }

        private void btnISTSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            string subRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2"), txtISTSetupComp2.Text, Res2Str("sec"), 280, 1,
                 subRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[80] == 0);
        }

        private void btnISTSetupHeater_Click(object sender, RoutedEventArgs e)
        {
            string subRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heater"), txtISTSetupHeater.Text, Res2Str("sec"), 281, 1,
                 subRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[81] == 0);
        }

        /// <summary>
        /// Hot water control delay, register 282, with recent_data[82].
        /// </summary>
        private void btnISTSetupHotWaterControl_Click(object sender, RoutedEventArgs e)
        {
            string subRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("hot_water_control"), txtISTSetupHotWaterControl.Text, Res2Str("sec"), 282, 1,
                 subRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[82] == 0);
        }



        private void btnISTSetupWaterLeakage_Click(object sender, RoutedEventArgs e)
        {
            string subRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("wl"), txtISTSetupWaterLeakage.Text, Res2Str("sec"), 283, 1,
                 subRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[83] == 0);
        }

        private void btnISTSetupFilterDP_Click(object sender, RoutedEventArgs e)
        {
            string subRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("filter_dp"), txtISTSetupFilterDP.Text, Res2Str("sec"), 284, 1,
                 subRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[84] == 0);
        }

        /// <summary>
        /// Halon delay, register 285, with recent_data[85].
        /// </summary>
        private void btnISTSetupHalon_Click(object sender, RoutedEventArgs e)
        {
            string subRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("halon"), txtISTSetupHalon.Text, Res2Str("sec"), 285, 1,
                 subRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[85] == 0);
        }

        /// <summary>
        /// Remote stop delay, register 286, with recent_data[86].
        /// </summary>
        private void btnISTSetupRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            string subRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("remote_stop"), txtISTSetupRemoteStop.Text, Res2Str("sec"), 286, 1,
                 subRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[86] == 0);
        }

        /// <summary>
        /// The temperature alarms accept -40.0 to 80.0℃ in tenths. The special entry sends the
        /// unused marker instead of a number.
        /// </summary>
        private void btnAlarmSetupLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("-40.0~80.0", "℃");
            // The matched value -401 is written as is, in tenths, the same marker UpdateUI
            // treats as "unused". The last argument compares against that raw value.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtAlarmSetupLowTemp.Text, "℃", 290, 10,
                 strRange, -40, 80, true, -401, Res2Str("unused"), controller.recent_data[90] == -401);
        }

        /// <summary>
        /// High temperature alarm, register 291, with the same range and marker.
        /// </summary>
        private void btnAlarmSetupHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("-40.0~80.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtAlarmSetupHighTemp.Text, "℃", 291, 10,
                 strRange, -40, 80, true, -401, Res2Str("unused"), controller.recent_data[91] == -401);
        }

        private void btnAlarmSetupLowHumi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.0~100.0", "%");
            // -1 (-0.1% in tenths) is written as is, the humidity alarm "unused" marker.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtAlarmSetupLowHumi.Text, "%", 292, 10,
                 strRange, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[92] == -1);
        }

        /// <summary>
        /// High humidity alarm, register 293, with the same -1 marker as the low one.
        /// </summary>
        private void btnAlarmSetupHighHumi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.0~100.0", "%");
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtAlarmSetupHighHumi.Text, "%", 293, 10,
                 strRange, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[93] == -1);
        }

        

        /// <summary>
        /// Turns the AI1 sensor on or off, register 328. UpdateUI hides its reading unless this is
        /// 1.
        /// </summary>
        private void btnSensorSetupAI1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, Res2Str("unused"));
            listItem.Add(1, Res2Str("used"));

            SetupControllerListValue("AI1",
                controller.recent_data[128],
                328,
                true,
                listItem);
        }

        /// <summary>
        /// AI2 sensor use, register 329.
        /// </summary>
        private void btnSensorSetupAI2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, Res2Str("unused"));
            listItem.Add(1, Res2Str("used"));

            SetupControllerListValue("AI2",
                controller.recent_data[129],
                329,
                true,
                listItem);
        }

        /// <summary>
        /// AI3 sensor use, register 330.
        /// </summary>
        private void btnSensorSetupAI3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItem = new ListValueItems();
            listItem.Add(0, Res2Str("unused"));
            listItem.Add(1, Res2Str("used"));

            SetupControllerListValue("AI3",
                controller.recent_data[130],
                330,
                true,
                listItem);
        }

        /// <summary>
        /// These calibrations go through ParameterSetupControllerValue in tenths. Temperature,
        /// humidity and current each accept -20.0 to 20.0.
        /// </summary>
        private void btnSensorSetupTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("temper_cal"),
                txtSensorSetupTempCal.Text, "℃", 309, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSensorSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"),
                txtSensorSetupHumiCal.Text, "%", 310, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSensorSetupCurrentCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("current_cal"),
                txtSensorSetupCurrentCal.Text, "A", 311, 10, Range2Str("-20.0~20.0", "A"), -20, 20);
        }

        /// <summary>
        /// AI calibrations for registers 312 to 314 accept -9.9 to 9.9℃ in tenths.
        /// </summary>
        private void btnSensorSetupAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("cold_water_temp_cal"),
                txtSensorSetupAI1Cal.Text, "℃", 312, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSensorSetupAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("cold_water_in_temp_cal"),
                txtSensorSetupAI2Cal.Text, "℃", 313, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSensorSetupAI3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("cold_water_out_temp_cal"),
                txtSensorSetupAI3Cal.Text, "℃", 314, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// Toggles power through register 249. A missing controller shows an error and returns
        /// before recent_data is read.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;

            }

            // The cached register 249 value, cast to ushort, is passed with bit 0x01, the same
            // power bit UpdateUI shows on imgPower.
            SetupChangePowerValue(249, (ushort)controller.recent_data[49], 1);
        }

        /// <summary>
        /// Inverse of GetDayOfWeek: Sunday becomes 1 and Saturday 7.
        /// </summary>
        private ushort DayOfWeekToU16(DayOfWeek dow)
        {
            switch (dow)
            {
                case System.DayOfWeek.Sunday: return 1;
                case System.DayOfWeek.Monday: return 2;
                case System.DayOfWeek.Tuesday: return 3;
                case System.DayOfWeek.Wednesday: return 4;
                case System.DayOfWeek.Thursday: return 5;
                case System.DayOfWeek.Friday: return 6;
                case System.DayOfWeek.Saturday: return 7;
            }
            // Every named DayOfWeek returns above, so this fallback only covers values outside the
            // enum.
            return 1;
        }

        /// <summary>
        /// Sets the controller clock from the PC clock after a Yes. It builds one
        /// write-multiple-registers frame (function 0x10) for the seven registers 200 to 206 that
        /// UpdateUI reads for its clock text, then hands it to SetCommandForController.
        /// </summary>
        private void btnParamSetupClock_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(Res2Str("set_control_clock_by_pc_clock"), Res2Str("current_time"),
                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {

            
                // Local time, read once so that all seven fields come from the same instant.
                DateTime dt = DateTime.Now;

                int i = 0;
                // 23 bytes: ID, function code, two-byte address, two-byte register count, byte
                // count, 14 data bytes and a two-byte CRC.
                byte[] data = new byte[23];

                data[i] = controller.ID; i++;                                  // ID
                // 0x10 is the write-multiple-registers function code.
                data[i] = 0x10; i++;     // function number

                ushort address = 200;
                byte[] addressHex = BitConverter.GetBytes(address);
                // On a little-endian host BitConverter puts the low byte first, so taking index 1
                // and then 0 writes the value high byte first. Every field below uses the same
                // swap.
                data[i] = addressHex[1]; data[i + 1] = addressHex[0];
                i += 2;

                // Seven registers, hour through weekday.
                ushort length = 7;
                byte[] lengthHex = BitConverter.GetBytes(length);
                data[i] = lengthHex[1]; data[i + 1] = lengthHex[0];
                i += 2;

                // 14 data bytes, two per register.
                data[i] = 14; i++;     // byte count

                // hour
                length = (ushort)dt.Hour;
                lengthHex = BitConverter.GetBytes(length);
                data[i] = lengthHex[1]; data[i + 1] = lengthHex[0];
                i += 2;

                // Minute, second, day and month follow in register order, 201 to 204.
                length = (ushort)dt.Minute;
                lengthHex = BitConverter.GetBytes(length);
                data[i] = lengthHex[1]; data[i + 1] = lengthHex[0];
                i += 2;

                length = (ushort)dt.Second;
                lengthHex = BitConverter.GetBytes(length);
                data[i] = lengthHex[1]; data[i + 1] = lengthHex[0];
                i += 2;

                length = (ushort)dt.Day;
                lengthHex = BitConverter.GetBytes(length);
                data[i] = lengthHex[1]; data[i + 1] = lengthHex[0];
                i += 2;

                length = (ushort)dt.Month;
                lengthHex = BitConverter.GetBytes(length);
                data[i] = lengthHex[1]; data[i + 1] = lengthHex[0];
                i += 2;

                // Year minus 2000. UpdateUI adds 2000 back when it reads register 205.
                length = (ushort)(dt.Year - 2000);
                lengthHex = BitConverter.GetBytes(length);
                data[i] = lengthHex[1]; data[i + 1] = lengthHex[0];
                i += 2;

                // Weekday code 1 to 7 for register 206, Sunday first.
                length = DayOfWeekToU16(dt.DayOfWeek);
                lengthHex = BitConverter.GetBytes(length);
                data[i] = lengthHex[1]; data[i + 1] = lengthHex[0];
                i += 2;

                // The CRC covers every byte except the last two, which receive it. At this point i
                // is 21, the index of those two bytes.
                ushort usCRC = Util.CRC.GetCRC16(data, data.Length - 2);
                lengthHex = BitConverter.GetBytes(usCRC);
                data[i] = lengthHex[1]; data[i + 1] = lengthHex[0];

                // The starting address 200 and the message text are passed along with the frame.
                SetCommandForController(data, data.Length, 200, Res2Str("changed_current_time"));
            }
        }


        /// <summary>
        /// Edits the lighting schedule kept in registers 344 to 393. The dialog model is filled
        /// from the cached recent_data[144] to [193], and on OK the whole block is written back in
        /// one frame, so every day and step is rewritten even if only one changed.
        /// </summary>
        private void imgSetupLampSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ScheduleWnd_7W_3step_per_day_hourmin wnd = new ScheduleWnd_7W_3step_per_day_hourmin();
            wnd.Owner = XProtocolManager.Instance().Owner;
            wnd.Title = Res2Str("lighting_schedule");

            // This same model instance is read again after the dialog closes to build the frame.
            ScheduleWnd_7W_3step_per_day_hourminModel m = wnd.GetModel();

            // model initialize
            m.Use = (int)(controller.recent_data[144]) > 0;

            // recent_data[145] to [151] hold one step mask per weekday, Sunday first, where 0x01,
            // 0x02 and 0x04 enable steps 1 to 3. The line above treats any value above 0 at index
            // 144 as the schedule being on.
            m.UseStep1_Sunday = (int)(controller.recent_data[145] & 0x01) > 0;
            m.UseStep2_Sunday = (int)(controller.recent_data[145] & 0x02) > 0;
            m.UseStep3_Sunday = (int)(controller.recent_data[145] & 0x04) > 0;

            m.UseStep1_Monday = (int)(controller.recent_data[146] & 0x01) > 0;
            m.UseStep2_Monday = (int)(controller.recent_data[146] & 0x02) > 0;
            m.UseStep3_Monday = (int)(controller.recent_data[146] & 0x04) > 0;

            m.UseStep1_Tuesday = (int)(controller.recent_data[147] & 0x01) > 0;
            m.UseStep2_Tuesday = (int)(controller.recent_data[147] & 0x02) > 0;
            m.UseStep3_Tuesday = (int)(controller.recent_data[147] & 0x04) > 0;

            m.UseStep1_Wednesday = (int)(controller.recent_data[148] & 0x01) > 0;
            m.UseStep2_Wednesday = (int)(controller.recent_data[148] & 0x02) > 0;
            m.UseStep3_Wednesday = (int)(controller.recent_data[148] & 0x04) > 0;

            m.UseStep1_Thursday = (int)(controller.recent_data[149] & 0x01) > 0;
            m.UseStep2_Thursday = (int)(controller.recent_data[149] & 0x02) > 0;
            m.UseStep3_Thursday = (int)(controller.recent_data[149] & 0x04) > 0;

            m.UseStep1_Friday = (int)(controller.recent_data[150] & 0x01) > 0;
            m.UseStep2_Friday = (int)(controller.recent_data[150] & 0x02) > 0;
            m.UseStep3_Friday = (int)(controller.recent_data[150] & 0x04) > 0;

            m.UseStep1_Saturday = (int)(controller.recent_data[151] & 0x01) > 0;
            m.UseStep2_Saturday = (int)(controller.recent_data[151] & 0x02) > 0;
            m.UseStep3_Saturday = (int)(controller.recent_data[151] & 0x04) > 0;

            // Each time word holds the hour in its high byte and the minute in its low byte, so
            // 0x071E splits into hour 7 and minute 30. Step 1 start times are at 152 to 158,
            // Sunday first.
            m.StartStep1_Sunday_Hour = (controller.recent_data[152] & 0xff00) >> 8;
            m.StartStep1_Monday_Hour = (controller.recent_data[153] & 0xff00) >> 8;
            m.StartStep1_Tuesday_Hour = (controller.recent_data[154] & 0xff00) >> 8;
            m.StartStep1_Wednesday_Hour = (controller.recent_data[155] & 0xff00) >> 8;
            m.StartStep1_Thursday_Hour = (controller.recent_data[156] & 0xff00) >> 8;
            m.StartStep1_Friday_Hour = (controller.recent_data[157] & 0xff00) >> 8;
            m.StartStep1_Saturday_Hour = (controller.recent_data[158] & 0xff00) >> 8;

            m.StartStep1_Sunday_Min = (controller.recent_data[152] & 0xff);
            m.StartStep1_Monday_Min = (controller.recent_data[153] & 0xff);
            m.StartStep1_Tuesday_Min = (controller.recent_data[154] & 0xff);
            m.StartStep1_Wednesday_Min = (controller.recent_data[155] & 0xff);
            m.StartStep1_Thursday_Min = (controller.recent_data[156] & 0xff);
            m.StartStep1_Friday_Min = (controller.recent_data[157] & 0xff);
            m.StartStep1_Saturday_Min = (controller.recent_data[158] & 0xff);

            // Step 2 start times are at indexes 159 to 165.
            m.StartStep2_Sunday_Hour = (controller.recent_data[159] & 0xff00) >> 8;
            m.StartStep2_Monday_Hour = (controller.recent_data[160] & 0xff00) >> 8;
            m.StartStep2_Tuesday_Hour = (controller.recent_data[161] & 0xff00) >> 8;
            m.StartStep2_Wednesday_Hour = (controller.recent_data[162] & 0xff00) >> 8;
            m.StartStep2_Thursday_Hour = (controller.recent_data[163] & 0xff00) >> 8;
            m.StartStep2_Friday_Hour = (controller.recent_data[164] & 0xff00) >> 8;
            m.StartStep2_Saturday_Hour = (controller.recent_data[165] & 0xff00) >> 8;

            m.StartStep2_Sunday_Min = (controller.recent_data[159] & 0xff);
            m.StartStep2_Monday_Min = (controller.recent_data[160] & 0xff);
            m.StartStep2_Tuesday_Min = (controller.recent_data[161] & 0xff);
            m.StartStep2_Wednesday_Min = (controller.recent_data[162] & 0xff);
            m.StartStep2_Thursday_Min = (controller.recent_data[163] & 0xff);
            m.StartStep2_Friday_Min = (controller.recent_data[164] & 0xff);
            m.StartStep2_Saturday_Min = (controller.recent_data[165] & 0xff);


            // Step 3 start times are at indexes 166 to 172.
            m.StartStep3_Sunday_Hour = (controller.recent_data[166] & 0xff00) >> 8;
            m.StartStep3_Monday_Hour = (controller.recent_data[167] & 0xff00) >> 8;
            m.StartStep3_Tuesday_Hour = (controller.recent_data[168] & 0xff00) >> 8;
            m.StartStep3_Wednesday_Hour = (controller.recent_data[169] & 0xff00) >> 8;
            m.StartStep3_Thursday_Hour = (controller.recent_data[170] & 0xff00) >> 8;
            m.StartStep3_Friday_Hour = (controller.recent_data[171] & 0xff00) >> 8;
            m.StartStep3_Saturday_Hour = (controller.recent_data[172] & 0xff00) >> 8;

            m.StartStep3_Sunday_Min = (controller.recent_data[166] & 0xff);
            m.StartStep3_Monday_Min = (controller.recent_data[167] & 0xff);
            m.StartStep3_Tuesday_Min = (controller.recent_data[168] & 0xff);
            m.StartStep3_Wednesday_Min = (controller.recent_data[169] & 0xff);
            m.StartStep3_Thursday_Min = (controller.recent_data[170] & 0xff);
            m.StartStep3_Friday_Min = (controller.recent_data[171] & 0xff);
            m.StartStep3_Saturday_Min = (controller.recent_data[172] & 0xff);

            // Finish times follow the same order: step 1 at 173 to 179, step 2 at 180 to 186, step
            // 3 at 187 to 193.
            m.FinishStep1_Sunday_Hour = (controller.recent_data[173] & 0xff00) >> 8;
            m.FinishStep1_Monday_Hour = (controller.recent_data[174] & 0xff00) >> 8;
            m.FinishStep1_Tuesday_Hour = (controller.recent_data[175] & 0xff00) >> 8;
            m.FinishStep1_Wednesday_Hour = (controller.recent_data[176] & 0xff00) >> 8;
            m.FinishStep1_Thursday_Hour = (controller.recent_data[177] & 0xff00) >> 8;
            m.FinishStep1_Friday_Hour = (controller.recent_data[178] & 0xff00) >> 8;
            m.FinishStep1_Saturday_Hour = (controller.recent_data[179] & 0xff00) >> 8;

            m.FinishStep1_Sunday_Min = (controller.recent_data[173] & 0xff);
            m.FinishStep1_Monday_Min = (controller.recent_data[174] & 0xff);
            m.FinishStep1_Tuesday_Min = (controller.recent_data[175] & 0xff);
            m.FinishStep1_Wednesday_Min = (controller.recent_data[176] & 0xff);
            m.FinishStep1_Thursday_Min = (controller.recent_data[177] & 0xff);
            m.FinishStep1_Friday_Min = (controller.recent_data[178] & 0xff);
            m.FinishStep1_Saturday_Min = (controller.recent_data[179] & 0xff);

            m.FinishStep2_Sunday_Hour = (controller.recent_data[180] & 0xff00) >> 8;
            m.FinishStep2_Monday_Hour = (controller.recent_data[181] & 0xff00) >> 8;
            m.FinishStep2_Tuesday_Hour = (controller.recent_data[182] & 0xff00) >> 8;
            m.FinishStep2_Wednesday_Hour = (controller.recent_data[183] & 0xff00) >> 8;
            m.FinishStep2_Thursday_Hour = (controller.recent_data[184] & 0xff00) >> 8;
            m.FinishStep2_Friday_Hour = (controller.recent_data[185] & 0xff00) >> 8;
            m.FinishStep2_Saturday_Hour = (controller.recent_data[186] & 0xff00) >> 8;

            m.FinishStep2_Sunday_Min = (controller.recent_data[180] & 0xff);
            m.FinishStep2_Monday_Min = (controller.recent_data[181] & 0xff);
            m.FinishStep2_Tuesday_Min = (controller.recent_data[182] & 0xff);
            m.FinishStep2_Wednesday_Min = (controller.recent_data[183] & 0xff);
            m.FinishStep2_Thursday_Min = (controller.recent_data[184] & 0xff);
            m.FinishStep2_Friday_Min = (controller.recent_data[185] & 0xff);
            m.FinishStep2_Saturday_Min = (controller.recent_data[186] & 0xff);

            m.FinishStep3_Sunday_Hour = (controller.recent_data[187] & 0xff00) >> 8;
            m.FinishStep3_Monday_Hour = (controller.recent_data[188] & 0xff00) >> 8;
            m.FinishStep3_Tuesday_Hour = (controller.recent_data[189] & 0xff00) >> 8;
            m.FinishStep3_Wednesday_Hour = (controller.recent_data[190] & 0xff00) >> 8;
            m.FinishStep3_Thursday_Hour = (controller.recent_data[191] & 0xff00) >> 8;
            m.FinishStep3_Friday_Hour = (controller.recent_data[192] & 0xff00) >> 8;
            m.FinishStep3_Saturday_Hour = (controller.recent_data[193] & 0xff00) >> 8;

            m.FinishStep3_Sunday_Min = (controller.recent_data[187] & 0xff);
            m.FinishStep3_Monday_Min = (controller.recent_data[188] & 0xff);
            m.FinishStep3_Tuesday_Min = (controller.recent_data[189] & 0xff);
            m.FinishStep3_Wednesday_Min = (controller.recent_data[190] & 0xff);
            m.FinishStep3_Thursday_Min = (controller.recent_data[191] & 0xff);
            m.FinishStep3_Friday_Min = (controller.recent_data[192] & 0xff);
            m.FinishStep3_Saturday_Min = (controller.recent_data[193] & 0xff);

            // Runs once every field is filled, before the dialog is shown.
            m.Update();


            // ShowDialog returns a nullable bool. Only true sends the schedule.
            if (wnd.ShowDialog().Value)
            {
                //send
                int i = 0;
                // 109 bytes: seven header bytes, 100 data bytes for 50 registers, and the CRC.
                byte[] data = new byte[109];

                data[i] = controller.ID; i++;  // ID
                data[i] = 0x10; i++;     // function number

                // The starting register is 344, the schedule on/off flag.
                ushort address = 344;
                byte[] addressHex = BitConverter.GetBytes(address);
                data[i] = addressHex[1]; data[i + 1] = addressHex[0];
                i += 2;

                // 50 registers: the flag plus 49 words.
                ushort length = 50;
                byte[] lengthHex = BitConverter.GetBytes(length);
                data[i] = lengthHex[1]; data[i + 1] = lengthHex[0];
                i += 2;

                data[i] = 100; i++;     // byte count

                // schedule_use
                length = (ushort)(m.Use ? 1 : 0);
                lengthHex = BitConverter.GetBytes(length);
                data[i] = lengthHex[1]; data[i + 1] = lengthHex[0];
                i += 2;

                // The 49 words come in register order: seven weekday step masks, then seven-word
                // groups for the step 1, 2 and 3 start times and the step 1, 2 and 3 finish times.
                // The fill order below must match the read order above, since both follow this
                // layout.
                ushort[] input = new ushort[49];
                int input_index = 0;

                //day_of_week
                if (m.UseStep1_Sunday) input[input_index] |= 0x01;  //sunday
                if (m.UseStep2_Sunday) input[input_index] |= 0x02;
                if (m.UseStep3_Sunday) input[input_index] |= 0x04;
                input_index++;

                if (m.UseStep1_Monday) input[input_index] |= 0x01;  //monday
                if (m.UseStep2_Monday) input[input_index] |= 0x02;
                if (m.UseStep3_Monday) input[input_index] |= 0x04;
                input_index++;

                if (m.UseStep1_Tuesday) input[input_index] |= 0x01;  //tuesday
                if (m.UseStep2_Tuesday) input[input_index] |= 0x02;
                if (m.UseStep3_Tuesday) input[input_index] |= 0x04;
                input_index++;

                if (m.UseStep1_Wednesday) input[input_index] |= 0x01;  //wednesday
                if (m.UseStep2_Wednesday) input[input_index] |= 0x02;
                if (m.UseStep3_Wednesday) input[input_index] |= 0x04;
                input_index++;

                if (m.UseStep1_Thursday) input[input_index] |= 0x01;  //thursday
                if (m.UseStep2_Thursday) input[input_index] |= 0x02;
                if (m.UseStep3_Thursday) input[input_index] |= 0x04;
                input_index++;

                if (m.UseStep1_Friday) input[input_index] |= 0x01;  //friday
                if (m.UseStep2_Friday) input[input_index] |= 0x02;
                if (m.UseStep3_Friday) input[input_index] |= 0x04;
                input_index++;

                if (m.UseStep1_Saturday) input[input_index] |= 0x01;  //saturday
                if (m.UseStep2_Saturday) input[input_index] |= 0x02;
                if (m.UseStep3_Saturday) input[input_index] |= 0x04;
                input_index++;


                // The hour is shifted into the high byte and the minute masked into the low byte:
                // 7:30 becomes (7 << 8) | 30 = 1822, which splits back as above.
                input[input_index] = (ushort)((m.StartStep1_Sunday_Hour << 8) | (m.StartStep1_Sunday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep1_Monday_Hour << 8) | (m.StartStep1_Monday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep1_Tuesday_Hour << 8) | (m.StartStep1_Tuesday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep1_Wednesday_Hour << 8) | (m.StartStep1_Wednesday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep1_Thursday_Hour << 8) | (m.StartStep1_Thursday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep1_Friday_Hour << 8) | (m.StartStep1_Friday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep1_Saturday_Hour << 8) | (m.StartStep1_Saturday_Min & 0xff));
                input_index++;

                // Step 2 start times, registers 359 to 365.
                input[input_index] = (ushort)((m.StartStep2_Sunday_Hour << 8) | (m.StartStep2_Sunday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep2_Monday_Hour << 8) | (m.StartStep2_Monday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep2_Tuesday_Hour << 8) | (m.StartStep2_Tuesday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep2_Wednesday_Hour << 8) | (m.StartStep2_Wednesday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep2_Thursday_Hour << 8) | (m.StartStep2_Thursday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep2_Friday_Hour << 8) | (m.StartStep2_Friday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep2_Saturday_Hour << 8) | (m.StartStep2_Saturday_Min & 0xff));
                input_index++;

                // Step 3 start times, registers 366 to 372.
                input[input_index] = (ushort)((m.StartStep3_Sunday_Hour << 8) | (m.StartStep3_Sunday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep3_Monday_Hour << 8) | (m.StartStep3_Monday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep3_Tuesday_Hour << 8) | (m.StartStep3_Tuesday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep3_Wednesday_Hour << 8) | (m.StartStep3_Wednesday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep3_Thursday_Hour << 8) | (m.StartStep3_Thursday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep3_Friday_Hour << 8) | (m.StartStep3_Friday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.StartStep3_Saturday_Hour << 8) | (m.StartStep3_Saturday_Min & 0xff));
                input_index++;

                // Step 1 finish times, registers 373 to 379.
                input[input_index] = (ushort)((m.FinishStep1_Sunday_Hour << 8) | (m.FinishStep1_Sunday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep1_Monday_Hour << 8) | (m.FinishStep1_Monday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep1_Tuesday_Hour << 8) | (m.FinishStep1_Tuesday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep1_Wednesday_Hour << 8) | (m.FinishStep1_Wednesday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep1_Thursday_Hour << 8) | (m.FinishStep1_Thursday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep1_Friday_Hour << 8) | (m.FinishStep1_Friday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep1_Saturday_Hour << 8) | (m.FinishStep1_Saturday_Min & 0xff));
                input_index++;

                // Step 2 finish times, registers 380 to 386.
                input[input_index] = (ushort)((m.FinishStep2_Sunday_Hour << 8) | (m.FinishStep2_Sunday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep2_Monday_Hour << 8) | (m.FinishStep2_Monday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep2_Tuesday_Hour << 8) | (m.FinishStep2_Tuesday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep2_Wednesday_Hour << 8) | (m.FinishStep2_Wednesday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep2_Thursday_Hour << 8) | (m.FinishStep2_Thursday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep2_Friday_Hour << 8) | (m.FinishStep2_Friday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep2_Saturday_Hour << 8) | (m.FinishStep2_Saturday_Min & 0xff));
                input_index++;

                // Step 3 finish times, registers 387 to 393.
                input[input_index] = (ushort)((m.FinishStep3_Sunday_Hour << 8) | (m.FinishStep3_Sunday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep3_Monday_Hour << 8) | (m.FinishStep3_Monday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep3_Tuesday_Hour << 8) | (m.FinishStep3_Tuesday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep3_Wednesday_Hour << 8) | (m.FinishStep3_Wednesday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep3_Thursday_Hour << 8) | (m.FinishStep3_Thursday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep3_Friday_Hour << 8) | (m.FinishStep3_Friday_Min & 0xff));
                input_index++;
                input[input_index] = (ushort)((m.FinishStep3_Saturday_Hour << 8) | (m.FinishStep3_Saturday_Min & 0xff));
                input_index++;

              




                // Copies the 49 words high byte first after the flag. i starts at 9 here and ends
                // at 107, where the CRC goes.
                for (int j = 0; j < input.Length; j++)
                {
                    lengthHex = BitConverter.GetBytes(input[j]);
                    data[i] = lengthHex[1]; data[i + 1] = lengthHex[0];
                    i += 2;
                }

                // The CRC covers the first 107 bytes and is placed at indexes 107 and 108.
                ushort usCRC = Util.CRC.GetCRC16(data, data.Length - 2);
                lengthHex = BitConverter.GetBytes(usCRC);
                data[i] = lengthHex[1]; data[i + 1] = lengthHex[0];

                // Sent with starting address 344.
                SetCommandForController(data, data.Length, 344, Res2Str("changed_schedule"));
            }
        }
        
        /// <summary>
        /// Resets the view to blank. Animations stop, the mode borders go to their off style, the
        /// power image and every LED get a zero value, and the text blocks are emptied. ao_type and
        /// the two stop flags are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            // Animation

            RunAnimation(ani, false);

            // Queued like any other SetHVACState call, so the borders turn off after this method
            // returns.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            SetImagePowerButton(imgPower, 0, 0);
            // The timer's next tick sets these labels again from bHaronStop and bRemoteStop, which
            // this method does not clear.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            // Setpoint and deviation texts are emptied, not set to "-" or "unused", until the next
            // UpdateUI fills them.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupHotWaterControl, "");
            UpdateTextBlock(txtSetupAirBlowMode, "");
            UpdateTextBlock(txtSetupAirBlowerManualControl, "");
            UpdateTextBlock(txtSetupFanLowerLimit, "");
            UpdateTextBlock(txtSetupFanUpperLimit, "");
            UpdateTextBlock(txtSetupDevCooling, "");
            UpdateTextBlock(txtSetupDevHeating, "");
            UpdateTextBlock(txtSetupDevHumidify, "");
            UpdateTextBlock(txtSetupDevDehumidify, "");
            UpdateTextBlock(txtSetupDevHotWaterControl, "");

            // Parameter delay texts and the blower use flags are cleared.
            UpdateTextBlock(txtParamSetupOutageRecovery, "");
            UpdateTextBlock(txtParamSetupStopDelay, "");
            UpdateTextBlock(txtParamSetupCoolingDelay, "");
            UpdateTextBlock(txtParamSetupHeatingDelay, "");
            UpdateTextBlock(txtParamSetupHumidDelay, "");
            UpdateTextBlock(txtParamSetupPumpDown, "");
            UpdateTextBlock(txtParamSetupDeHumidStopTemp, "");
            UpdateTextBlock(txtParamSetupAirBlower1Use, "");
            UpdateTextBlock(txtParamSetupAirBlower2Use, "");

            UpdateTextBlock(txtOSSetupCoolingStep, "");
            UpdateTextBlock(txtOSSetupHeatingStep, "");
            UpdateTextBlock(txtOSSetupHumidStep, "");
            UpdateTextBlock(txtOSSetupDehumidStep, "");
            UpdateTextBlock(txtOSSetupCoolingHumid, "");
            UpdateTextBlock(txtOSSetupHumidifierType, "");
            UpdateTextBlock(txtOSSetupSetupCapacity, "");
            UpdateTextBlock(txtOSSetupSetupVoltage, "");
            UpdateTextBlock(txtOSSetupDrainCount, "");
            UpdateTextBlock(txtOSSetupHotWaterControlCondition, "");
            UpdateTextBlock(txtOSSetupHotWaterControlMode, "");

            // AO output ranges, types and corrections are cleared. ao_type itself keeps its last
            // values.
            UpdateTextBlock(txtAOSetup1, "");
            UpdateTextBlock(txtAOSetup2, "");
            UpdateTextBlock(txtAOSetup3, "");
            UpdateTextBlock(txtAOSetup4, "");

            UpdateTextBlock(txtAOSetup1Type, "");
            UpdateTextBlock(txtAOSetup2Type, "");
            UpdateTextBlock(txtAOSetup3Type, "");
            UpdateTextBlock(txtAOSetup4Type, "");

            UpdateTextBlock(txtAOSetup1Correction, "");
            UpdateTextBlock(txtAOSetup2Correction, "");
            UpdateTextBlock(txtAOSetup3Correction, "");
            UpdateTextBlock(txtAOSetup4Correction, "");

            UpdateTextBlock(txtISTSetupAirblower1, "");
            UpdateTextBlock(txtISTSetupAirblower2, "");
            UpdateTextBlock(txtISTSetupComp1, "");
            UpdateTextBlock(txtISTSetupComp2, "");
            UpdateTextBlock(txtISTSetupHeater, "");
            UpdateTextBlock(txtISTSetupHotWaterControl, "");
            UpdateTextBlock(txtISTSetupWaterLeakage, "");
            UpdateTextBlock(txtISTSetupFilterDP, "");
            UpdateTextBlock(txtISTSetupHalon, "");
            UpdateTextBlock(txtISTSetupRemoteStop, "");

            // Alarm thresholds, sensor use flags and calibrations are cleared.
            UpdateTextBlock(txtAlarmSetupLowTemp, "");
            UpdateTextBlock(txtAlarmSetupHighTemp, "");
            UpdateTextBlock(txtAlarmSetupLowHumi, "");
            UpdateTextBlock(txtAlarmSetupHighHumi, "");

            UpdateTextBlock(txtSensorSetupAI1, "");
            UpdateTextBlock(txtSensorSetupAI2, "");
            UpdateTextBlock(txtSensorSetupAI3, "");

            UpdateTextBlock(txtSensorSetupTempCal, "");
            UpdateTextBlock(txtSensorSetupHumiCal, "");
            UpdateTextBlock(txtSensorSetupCurrentCal, "");


            UpdateTextBlock(txtSensorSetupAI1Cal, "");
            UpdateTextBlock(txtSensorSetupAI2Cal, "");
            UpdateTextBlock(txtSensorSetupAI3Cal, "");

            // The current readings are cleared. The humidifier current row keeps whatever height
            // it was last given.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");

            // Each LED gets a value byte of 0, in which no bit is set under any mask.
            SetLEDForSystem(0, 0x01, imgSystemFan);
            SetLEDForSystem(0, 0x04, imgSystemTestRun);

            SetLEDForSystem(0, 0x08, imgOutputFan1);
            SetLEDForSystem(0, 0x10, imgOutputFan2);
            SetLEDForSystem(0, 0x20, imgOutputSV1);
            SetLEDForSystem(0, 0x04, imgOutputComp1);
            SetLEDForSystem(0, 0x08, imgOutputSV2);
            SetLEDForSystem(0, 0x10, imgOutputComp2);
            SetLEDForSystem(0, 0x20, imgOutputRH1);
            SetLEDForSystem(0, 0x40, imgOutputRH2);
            SetLEDForSystem(0, 0x80, imgOutputRH3);
            SetLEDForSystem(0, 0x01, imgOutputRH4);
            SetLEDForSystem(0, 0x20, imgOutputWaterSupply);
            SetLEDForSystem(0, 0x40, imgOutputWaterDrain);
            SetLEDForSystem(0, 0x80, imgOutputHH1);
            SetLEDForSystem(0, 0x10, imgOutputHH2);
            SetLEDForSystem(0, 0x01, imgOutputAlarm);

            // The warning LEDs are also fed 0, so each one shows its cleared state.
            SetLEDForWarning(0, 0x01, imgWarnFan1);
            SetLEDForWarning(0, 0x10, imgWarnFan2);
            SetLEDForWarning(0, 0x20, imgWarnComp1);
            SetLEDForWarning(0, 0x40, imgWarnComp2);
            SetLEDForWarning(0, 0x01, imgWarnTempSensor);
            SetLEDForWarning(0, 0x02, imgWarnHumiSensor);
            SetLEDForWarning(0, 0x04, imgWarnFilterDP);
            SetLEDForWarning(0, 0x08, imgWarnWL);
            SetLEDForWarning(0, 0x40, imgWarnLowTemp);
            SetLEDForWarning(0, 0x80, imgWarnHighTemp);
            SetLEDForWarning(0, 0x01, imgWarnLowHumi);
            SetLEDForWarning(0, 0x02, imgWarnHighHumi);
            SetLEDForWarning(0, 0x08, imgWarnHeater);
            SetLEDForWarning(0, 0x10, imgWarnCurrentSensor);
            SetLEDForWarning(0, 0x20, imgWarnDrainCheck3);
            SetLEDForWarning(0, 0x40, imgWarnHumidifierOvercurrent);
            SetLEDForWarning(0, 0x80, imgWarnWaterSupply);
            SetLEDForWarning(0, 0x01, imgWarnWaterLevelMeterCheck);
            SetLEDForWarning(0, 0x10, imgWarnWaterShortage);
            SetLEDForWarning(0, 0x20, imgWarnAI1Sensor);
            SetLEDForWarning(0, 0x40, imgWarnAI2Sensor);
            SetLEDForWarning(0, 0x01, imgWarnAI3Sensor);
            SetLEDForWarning(0, 0x02, imgWarnAI4Sensor);



            // AO levels, water temperatures and all proportion readings are cleared.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");

            UpdateTextBlock(txtHotWaterTemp, "");
            UpdateTextBlock(txtColdWaterInTemp, "");
            UpdateTextBlock(txtColdWaterOutTemp, "");

            UpdateTextBlock(txtCoolingProp, "");
            UpdateTextBlock(txtHeatingProp, "");
            UpdateTextBlock(txtHumiProp, "");
            UpdateTextBlock(txtDehumiProp, "");
            UpdateTextBlock(txtHotWaterProp, "");
            UpdateTextBlock(txtAirBlowProp, "");

            // Accumulated run-hour texts are cleared.
            UpdateTextBlock(txtFan1AccumTime, "");
            UpdateTextBlock(txtFan2AccumTime, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");
            UpdateTextBlock(txtHumiAccumTime, "");

            // Contact type texts are cleared.
            UpdateTextBlock(txtCPFan1, "");
            UpdateTextBlock(txtCPFan2, "");
            UpdateTextBlock(txtCPComp1, "");
            UpdateTextBlock(txtCPComp2, "");
            UpdateTextBlock(txtCPHeating, "");
            UpdateTextBlock(txtCPHotWater, "");
            UpdateTextBlock(txtCPWL, "");
            UpdateTextBlock(txtCPFilterDP, "");
            UpdateTextBlock(txtCPHalon, "");
            UpdateTextBlock(txtCPRemote, "");
        }
    }
}
