/*
 * Displays and edits the state of one air-conditioning controller in a WPF detail view. UpdateUI
 * takes a byte buffer and reads setup registers from 200 upward and status registers from 243 to
 * 271 through CalAddress. It formats them into text blocks, LED images, HVAC mode borders and
 * named animations, and it stores two stop flags. A one-second DispatcherTimer reads those flags
 * and blinks the matching stop labels. Click handlers open setup dialogs through base-class
 * helpers, passing a register number and the matching entry of controller.recent_data.
 * InitializeUI blanks the view and stops the animation.
 */
namespace XProtocol.DetailView
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Util;
    using Common;
    using Facilities;
    using System.Windows.Threading;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;

    /// <summary>
    /// DV_AirCon_DORTALIN_V307.xaml
    /// </summary>
    public partial class DV_AirCon_DORTALIN_V307 : BaseDetailView
    {
        /// <summary>
        /// Lets SetHVACStateCall be queued on a Border's Dispatcher, so UpdateUI can be called from
        /// any thread.
        /// </summary>
        delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Lets ShowTHCurrentInCurValuesPanelCall be queued on the row's Dispatcher when the caller
        /// is not on the UI thread.
        /// </summary>
        delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);

        /// <summary>
        /// Filled from the control's resources in Init; the "as Style" cast leaves the field null
        /// if a key is missing or holds something other than a Style.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        /// <summary>
        /// Set by UpdateUI from register 271 and read by stopFlickerTimer_Tick, which blinks
        /// txtHaronStop while it is true.
        /// </summary>
        bool bHalonStop = false;
        /// <summary>
        /// Set by UpdateUI from register 270 and read by stopFlickerTimer_Tick, which blinks
        /// txtRemoteStop while it is true.
        /// </summary>
        bool bRemoteStop = false;

        /// <summary>
        /// Leaves controller unset, so imgPower_MouseUp shows its invalid-controller message when
        /// this instance is used.
        /// </summary>
        public DV_AirCon_DORTALIN_V307()
        {
            this.InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// Stores the controller before Init so the click handlers can read controller.recent_data,
        /// and shows the given name in the header text block.
        /// </summary>
        public DV_AirCon_DORTALIN_V307(Controller ctrl, string controllerName)
        {
            this.InitializeComponent();

            this.controller = ctrl;
            // The name appears only as display text here; the handlers reach the device through
            // the controller object.
            this.UpdateTextBlock(this.txtDetailController, controllerName);

            this.Init();
        }
        /// <summary>
        /// Must run after InitializeComponent, because it reads Resources defined in the XAML.
        /// </summary>
        private void Init()
        {
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // The timer is started here and again on every Loaded event, and stopped on Unloaded,
            // so blinking pauses while the view is out of the visual tree.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Starting a timer that is already running has no effect, so the extra start on the
            // first Loaded is harmless.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }
        private DispatcherTimer stopFlickerTimer = null;
        /// <summary>
        /// Runs once a second on the UI thread. A flag that stays true flips its label each tick,
        /// giving one second shown and one second hidden. A false flag forces the label hidden on
        /// the next tick, so a cleared stop disappears within a second.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHalonStop)
            {
                // Hidden rather than Collapsed keeps the label's layout space, so blinking does
                // not shift the other elements.
                if (this.txtHaronStop.Visibility == Visibility.Visible)
                    this.txtHaronStop.Visibility = Visibility.Hidden;
                else
                    this.txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                this.txtHaronStop.Visibility = Visibility.Hidden;
            }

            if (bRemoteStop)
            {
                if (this.txtRemoteStop.Visibility == Visibility.Visible)
                    this.txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    this.txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                this.txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Runs the row update directly when the caller is already on the row's UI thread;
        /// otherwise it queues the same call and returns before the row changes.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }
        /// <summary>
        /// A height of 45 shows the humidifier-current row and 0 collapses it; no other heights are
        /// used.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if( bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }
        /// <summary>
        /// Always queues through BeginInvoke, even from the UI thread, so the new style is applied
        /// after the current call returns rather than at once.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }
        /// <summary>
        /// Swaps the whole Style of the border; if either style field is null the border falls back
        /// to its default look.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }
        /// <summary>
        /// Converts one poll of controller registers into screen state. The order is setup values,
        /// mode and warning bits, proportional outputs, output LEDs, current readings, stop flags,
        /// then the animation. The buffer is read through CalAddress by register number, so the
        /// caller must pass a buffer that covers registers 200 to 271. A null or empty buffer
        /// leaves the screen as it was.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // stemp holds signed register values such as temperatures that can go below zero;
            // utemp holds counts, delays and codes.
            short stemp;
            ushort utemp;
            string uiTemp;

            // data_pos indexes the buffer directly for bit tests; data_pos2 holds a second
            // register position during the heater and streamer animation checks.
            int data_pos = 0;
            int data_pos2 = 0;

            // parameter
            // 200 ~ 215
            stemp = CalAddress.mGetConverterAddrToInt16(data, 200);
            // Temperatures and humidities are stored in tenths, so a raw value of 235 shows as
            // "23.5℃" and -15 as "-1.5℃".
            this.UpdateTextBlock(this.txtSetupTemper, string.Format("{0:F1}℃", stemp * 0.1));
            stemp = CalAddress.mGetConverterAddrToInt16(data, 201);
            this.UpdateTextBlock(this.txtSetupHumid, string.Format("{0:F1}%", stemp * 0.1));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 202);
            // Delay values are whole seconds with no scaling; the unit text comes from the
            // localised string table.
            this.UpdateTextBlock(this.txtSetupPowerReturn, string.Format("{0}{1}", utemp, Res2Str("sec")));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 203);
            this.UpdateTextBlock(this.txtSetupStopDelay, string.Format("{0}{1}", utemp, Res2Str("sec")));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 204);
            // A zero in register 204 means the compressor alarm delay is switched off, so the
            // label reads "unused" instead of "0 sec".
            if (utemp == 0)
                this.UpdateTextBlock(this.txtSetupCompAlarm, Res2Str("unused"));
            else
                this.UpdateTextBlock(this.txtSetupCompAlarm, string.Format("{0}{1}", utemp, Res2Str("sec")));
            stemp = CalAddress.mGetConverterAddrToInt16(data, 206);
            this.UpdateTextBlock(this.txtSetupTempCorrection, string.Format("{0:F1}℃", stemp * 0.1));
            stemp = CalAddress.mGetConverterAddrToInt16(data, 207);
            this.UpdateTextBlock(this.txtSetupHumidCorrection, string.Format("{0:F1}%", stemp * 0.1));
            stemp = CalAddress.mGetConverterAddrToInt16(data, 208);
            // The current correction is also in tenths, so a raw -12 shows as "-1.2A".
            this.UpdateTextBlock(this.txtSetupCurrentCorrection, string.Format("{0:F1}A", stemp * 0.1));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 209);
            // Register 209 holds a voltage code, not volts: 0, 1 and 2 pick the three fixed
            // voltages, and any other code shows "unknown". btnSetupSetupVoltage_Click offers the
            // same three codes.
            switch (utemp)
            {
                case 0: this.UpdateTextBlock(this.txtSetupSetupVoltage, "220V"); break;
                case 1: this.UpdateTextBlock(this.txtSetupSetupVoltage, "380V"); break;
                case 2: this.UpdateTextBlock(this.txtSetupSetupVoltage, "440V"); break;
                default: this.UpdateTextBlock(this.txtSetupSetupVoltage, "unknown"); break;
            }
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 210);
            // Capacity is shown raw, with no scaling, in kilograms per hour.
            this.UpdateTextBlock(this.txtSetupSetupCapacity, string.Format("{0}㎏/h", utemp));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 211);
            this.UpdateTextBlock(this.txtSetupDrainCount, string.Format("{0}{1}", utemp, Res2Str("count")));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 212);
            // Registers 212, 213 and 214 follow the same rule as 204: zero shows "unused" and any
            // other value is a delay in seconds.
            if (utemp == 0)
                this.UpdateTextBlock(this.txtSetupCoolingDelay, Res2Str("unused"));
            else
                this.UpdateTextBlock(this.txtSetupCoolingDelay, string.Format("{0}{1}", utemp, Res2Str("sec")));

            utemp = CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (utemp == 0)
                this.UpdateTextBlock(this.txtSetupHeatingDelay, Res2Str("unused"));
            else
                this.UpdateTextBlock(this.txtSetupHeatingDelay, string.Format("{0}{1}", utemp, Res2Str("sec")));

            utemp = CalAddress.mGetConverterAddrToUInt16(data, 214);
            if (utemp == 0)
                this.UpdateTextBlock(this.txtSetupPumpDown, Res2Str("unused"));
            else
                this.UpdateTextBlock(this.txtSetupPumpDown, string.Format("{0}{1}", utemp, Res2Str("sec")));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // The humidifier type also chooses the label of the water output: only code 2 shows
            // "pump", while codes 0, 1 and 3 show "drain".
            switch (utemp)
            {
                case 0:
                    this.UpdateTextBlock(this.txtSetupHumidifierType, Res2Str("unused"));
                    this.UpdateTextBlock(this.txtOutputWaterDrain, Res2Str("drain"));
                    break;
                case 1:
                    this.UpdateTextBlock(this.txtSetupHumidifierType, Res2Str("electrode"));
                    this.UpdateTextBlock(this.txtOutputWaterDrain, Res2Str("drain"));
                    break;
                case 2:
                    this.UpdateTextBlock(this.txtSetupHumidifierType, Res2Str("heat_type"));
                    this.UpdateTextBlock(this.txtOutputWaterDrain, Res2Str("pump"));
                    break;
                case 3:
                    this.UpdateTextBlock(this.txtSetupHumidifierType, Res2Str("proportion"));
                    this.UpdateTextBlock(this.txtOutputWaterDrain, Res2Str("drain"));
                    break;
                default:
                    this.UpdateTextBlock(this.txtSetupHumidifierType, "unknown");
                    this.UpdateTextBlock(this.txtOutputWaterDrain, "unknown");
                    break;
            }
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 216);
            // Codes 0 to 3 for the cooling step; code 3 ("proportion") also enables the cooling
            // percentage shown from register 249 further down.
            switch(utemp)
            {
                case 0: this.UpdateTextBlock(this.txtSetupCoolingStep, Res2Str("unused")); break;
                case 1: this.UpdateTextBlock(this.txtSetupCoolingStep, Res2Str("step1")); break;
                case 2: this.UpdateTextBlock(this.txtSetupCoolingStep, Res2Str("step2")); break;
                case 3: this.UpdateTextBlock(this.txtSetupCoolingStep, Res2Str("proportion")); break;
                default: this.UpdateTextBlock(this.txtSetupCoolingStep, "unknown"); break;
            }
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 217);
            switch (utemp)
            {
                case 0: this.UpdateTextBlock(this.txtSetupDehumidStep, Res2Str("unused")); break;
                case 1: this.UpdateTextBlock(this.txtSetupDehumidStep, Res2Str("step1")); break;
                case 2: this.UpdateTextBlock(this.txtSetupDehumidStep, Res2Str("step2")); break;
                case 3: this.UpdateTextBlock(this.txtSetupDehumidStep, Res2Str("proportion")); break;
                default: this.UpdateTextBlock(this.txtSetupDehumidStep, "unknown"); break;
            }
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 218);
            // The heating step has more codes than the others: 1 to 5 are steps and 6 is
            // proportional, which is why the heating percentage below tests for 6 rather than 3.
            switch (utemp)
            {
                case 0: this.UpdateTextBlock(this.txtSetupHeatingStep, Res2Str("unused")); break;
                case 1: this.UpdateTextBlock(this.txtSetupHeatingStep, Res2Str("step1")); break;
                case 2: this.UpdateTextBlock(this.txtSetupHeatingStep, Res2Str("step2")); break;
                case 3: this.UpdateTextBlock(this.txtSetupHeatingStep, Res2Str("step3")); break;
                case 4: this.UpdateTextBlock(this.txtSetupHeatingStep, Res2Str("step4")); break;
                case 5: this.UpdateTextBlock(this.txtSetupHeatingStep, Res2Str("step5")); break;
                case 6: this.UpdateTextBlock(this.txtSetupHeatingStep, Res2Str("proportion")); break;
                default: this.UpdateTextBlock(this.txtSetupHeatingStep, "unknown"); break;
            }
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 219);
            switch (utemp)
            {
                case 0: this.UpdateTextBlock(this.txtSetupHumidStep, Res2Str("unused")); break;
                case 1: this.UpdateTextBlock(this.txtSetupHumidStep, Res2Str("step1")); break;
                case 2: this.UpdateTextBlock(this.txtSetupHumidStep, Res2Str("step2")); break;
                case 3: this.UpdateTextBlock(this.txtSetupHumidStep, Res2Str("proportion")); break;
                default: this.UpdateTextBlock(this.txtSetupHumidStep, "unknown"); break;
            }
            // The four deviation registers 220 to 223 are in tenths, so a raw 5 shows as "0.5℃" or
            // "0.5%".
            stemp = CalAddress.mGetConverterAddrToInt16(data, 220);
            this.UpdateTextBlock(this.txtSetupCoolingDeviation, string.Format("{0:F1}℃", stemp * 0.1));
            stemp = CalAddress.mGetConverterAddrToInt16(data, 221);
            this.UpdateTextBlock(this.txtSetupHeatingDeviation, string.Format("{0:F1}℃", stemp * 0.1));
            stemp = CalAddress.mGetConverterAddrToInt16(data, 222);
            this.UpdateTextBlock(this.txtSetupHumidifyDeviation, string.Format("{0:F1}%", stemp * 0.1));
            stemp = CalAddress.mGetConverterAddrToInt16(data, 223);
            this.UpdateTextBlock(this.txtSetupDehumidifyDeviation, string.Format("{0:F1}%", stemp * 0.1));

            // Registers 225 to 233 are running-hour counters shown as raw unsigned counts with the
            // localised hours suffix.
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 225);
            this.UpdateTextBlock(this.txtComp1AccumTime, string.Format("{0}{1}", utemp, Res2Str("hours")));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 226);
            this.UpdateTextBlock(this.txtComp2AccumTime, string.Format("{0}{1}", utemp, Res2Str("hours")));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 227);
            this.UpdateTextBlock(this.txtHeating1AccumTime, string.Format("{0}{1}", utemp, Res2Str("hours")));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 228);
            this.UpdateTextBlock(this.txtHeating2AccumTime, string.Format("{0}{1}", utemp, Res2Str("hours")));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 229);
            this.UpdateTextBlock(this.txtHeating3AccumTime, string.Format("{0}{1}", utemp, Res2Str("hours")));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 230);
            this.UpdateTextBlock(this.txtHeating4AccumTime, string.Format("{0}{1}", utemp, Res2Str("hours")));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 231);
            this.UpdateTextBlock(this.txtHeating5AccumTime, string.Format("{0}{1}", utemp, Res2Str("hours")));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 232);
            this.UpdateTextBlock(this.txtHumi1AccumTime, string.Format("{0}{1}", utemp, Res2Str("hours")));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 233);
            this.UpdateTextBlock(this.txtHumi2AccumTime, string.Format("{0}{1}", utemp, Res2Str("hours")));

            stemp = CalAddress.mGetConverterAddrToInt16(data, 234);
            this.UpdateTextBlock(this.txtSetupHighTempAlarm, string.Format("{0:F1}℃", stemp * 0.1));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 235);
            // Any non-zero value counts as normally closed, so a raw 2 also shows "N.C."; the
            // setup list only offers 0 and 1.
            if ( utemp > 0)
                this.UpdateTextBlock(this.txtSetupHalonCP, "N.C.");
            else
                this.UpdateTextBlock(this.txtSetupHalonCP, "N.O.");
            // Unlike the other temperatures this register is read unsigned, and zero means
            // "unused"; a raw 25 shows as "2.5℃".
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 236);
            if (utemp == 0)
                this.UpdateTextBlock(this.txtSetupDeHumidStopTemp, Res2Str("unused"));
            else
                this.UpdateTextBlock(this.txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", utemp * 0.1));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 237);
            // Only exactly 1 shows "used"; zero and every other value show "unused".
            if (utemp == 1)
                this.UpdateTextBlock(this.txtSetupCoolingHumid, Res2Str("used"));
            else
                this.UpdateTextBlock(this.txtSetupCoolingHumid, Res2Str("unused"));
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 238);
            if (utemp > 0)
                this.UpdateTextBlock(this.txtSetupCompCP, "N.C.");
            else
                this.UpdateTextBlock(this.txtSetupCompCP, "N.O.");
            // 243 ~ 245

            data_pos = CalAddress.mGetConverterAddressPos(243) + 1;
            // Register 243 packs the run and mode states into bits of one byte, read here at one
            // past the register's buffer position. Worked example: a byte of 0x0C turns on the
            // cooling and heating borders and leaves humidify and dehumidify off.
            SetImagePowerButton(this.imgPower, (byte)data[data_pos], 1);
            this.SetLEDForSystem((byte)data[data_pos], 0x02, imgOutputFan);
            // Bits 0x04, 0x08, 0x10 and 0x20 drive the cooling, heating, humidify and dehumidify
            // borders in that order; each border is set on or off on every poll, so a cleared bit
            // turns its border off.
            if ( (data[data_pos] & 0x4) > 0)
                this.SetHVACState(bdCooing, true);
            else
                this.SetHVACState(bdCooing, false);
            if ( (data[data_pos] & 0x8) > 0)
                this.SetHVACState(bdHeating, true);
            else
                this.SetHVACState(bdHeating, false);
            if ( (data[data_pos] & 0x10) > 0)
                this.SetHVACState(bdHumid, true);
            else
                this.SetHVACState(bdHumid, false);
            if ( (data[data_pos] & 0x20) > 0)
                this.SetHVACState(bdDehumid, true);
            else
                this.SetHVACState(bdDehumid, false);

            // Bit 0x40 of the same status byte lights the test-run LED.
            this.SetLEDForSystem((byte)data[data_pos], 0x40, this.imgSystemTestRun);

            // Warning bits for register 244 are read from one past its position, apart from the
            // high-temperature warning, which comes from the byte at the position itself.
            data_pos = CalAddress.mGetConverterAddressPos(244);
            this.SetLEDForWarning((byte)data[data_pos+1], 0x01, this.imgWarnAirBlower);
            this.SetLEDForWarning((byte)data[data_pos + 1], 0x02, this.imgWarnComp1);
            this.SetLEDForWarning((byte)data[data_pos + 1], 0x04, this.imgWarnComp2);
            this.SetLEDForWarning((byte)data[data_pos + 1], 0x08, this.imgWarnTemperSensor);
            this.SetLEDForWarning((byte)data[data_pos + 1], 0x10, this.imgWarnHumiSensor);
            this.SetLEDForWarning((byte)data[data_pos + 1], 0x20, this.imgWarnHumidifier);
            this.SetLEDForWarning((byte)data[data_pos + 1], 0x40, this.imgWarnWaterLeak);
            // The only warning here that is taken from the byte at data_pos itself, bit 0x02,
            // rather than from data_pos + 1.
            this.SetLEDForWarning((byte)data[data_pos], 0x02, this.imgWarnHighTemper);

            // Register 245 fills all eight bits of its byte with warnings, from the heater at 0x01
            // to water flow at 0x80.
            data_pos = CalAddress.mGetConverterAddressPos(245);
            this.SetLEDForWarning((byte)data[data_pos + 1], 0x01, this.imgWarnHeater);
            this.SetLEDForWarning((byte)data[data_pos + 1], 0x02, this.imgWarnCurrentSensor);
            this.SetLEDForWarning((byte)data[data_pos + 1], 0x04, this.imgWarnDrain3Times);
            this.SetLEDForWarning((byte)data[data_pos + 1], 0x08, this.imgWarnHumidifierOverCurrent);
            this.SetLEDForWarning((byte)data[data_pos + 1], 0x10, this.imgWarnWaterSupply);
            this.SetLEDForWarning((byte)data[data_pos + 1], 0x20, this.imgWarnWaterLevelBarConnect);
            this.SetLEDForWarning((byte)data[data_pos + 1], 0x40, this.imgWarnWaterShortage);
            this.SetLEDForWarning((byte)data[data_pos + 1], 0x80, this.imgWarnWaterFlow);
            uiTemp = "";
            // Each proportional percentage (registers 249 to 252) is shown only when the matching
            // step register is set to its proportional code; otherwise the label shows "-", so a
            // stale percentage is not left on screen.
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (utemp == 3)
            {
                utemp = CalAddress.mGetConverterAddrToUInt16(data, 249);
                uiTemp = string.Format("{0}%", utemp);
                this.UpdateTextBlock(this.txtCoolingProp, uiTemp);
            }
            else
                this.UpdateTextBlock(this.txtCoolingProp, "-");
            // The heating step uses code 6 for proportional, unlike the cooling, humidify and
            // dehumidify steps, which use 3.
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (utemp == 6)
            {
                utemp = CalAddress.mGetConverterAddrToUInt16(data, 250);
                uiTemp = string.Format("{0}%", utemp);
                this.UpdateTextBlock(this.txtHeatingProp, uiTemp);
            }
            else
                this.UpdateTextBlock(this.txtHeatingProp, "-");
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (utemp == 3)
            {
                utemp = CalAddress.mGetConverterAddrToUInt16(data, 251);
                uiTemp = string.Format("{0}%", utemp);
                this.UpdateTextBlock(this.txtHumiProp, uiTemp);
            }
            else
                this.UpdateTextBlock(this.txtHumiProp, "-");
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (utemp == 3)
            {
                utemp = CalAddress.mGetConverterAddrToUInt16(data, 252);
                uiTemp = string.Format("{0}%", utemp);
                this.UpdateTextBlock(this.txtDehumiProp, uiTemp);
            }
            else
                this.UpdateTextBlock(this.txtDehumiProp, "-");
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // Only the electrode humidifier type (code 1) shows a humidifier current. The current
            // is in tenths of an ampere, so 34 shows as "3.4A". For other types the row is
            // collapsed but the old text is left in the block.
            if (utemp == 1)
            {
                stemp = CalAddress.mGetConverterAddrToInt16(data, 253);
                uiTemp = string.Format("{0:F1}A", stemp * 0.1);
                this.UpdateTextBlock(this.curHumidCurrent, uiTemp);
                this.ShowTHCurrentInCurValuesPanel(this.HumidCurrentInCurValuesPanel, true);
            }
            else
                this.ShowTHCurrentInCurValuesPanel(this.HumidCurrentInCurValuesPanel, false);
            // Bits 0x02 and 0x04 of the byte after register 254's position give the manual water
            // supply and drain states as ON or OFF.
            data_pos = CalAddress.mGetConverterAddressPos(254);
            this.UpdateTextBlock(txtHumiManualWaterSupply, ((data[data_pos + 1] & 0x2) > 0) ? "ON" : "OFF");
            this.UpdateTextBlock(txtHumiManualWaterDrain, ((data[data_pos + 1] & 0x4) > 0) ? "ON" : "OFF");

            // Register 261 carries one bit per output relay. From 0x01 upward they are the fan,
            // SV1, Comp1, SV2, Comp2 and RH1 to RH3. The animation section below tests the same
            // bits.
            data_pos = CalAddress.mGetConverterAddressPos(261) +1;
            this.SetLEDForSystem((byte)data[data_pos], 0x01, imgOutputFan);
            this.SetLEDForSystem((byte)data[data_pos], 0x02, imgOutputSV1);
            this.SetLEDForSystem((byte)data[data_pos], 0x04, imgOutputComp1);
            this.SetLEDForSystem((byte)data[data_pos], 0x08, imgOutputSV2);
            this.SetLEDForSystem((byte)data[data_pos], 0x10, imgOutputComp2);
            this.SetLEDForSystem((byte)data[data_pos], 0x20, imgOutputRH1);
            this.SetLEDForSystem((byte)data[data_pos], 0x40, imgOutputRH2);
            this.SetLEDForSystem((byte)data[data_pos], 0x80, imgOutputRH3);

            // Register 262 continues the output bits with RH4, RH5, HH1, HH2, water supply, water
            // drain and the alarm output.
            data_pos = CalAddress.mGetConverterAddressPos(262) + 1;
            this.SetLEDForSystem((byte)data[data_pos], 0x01, imgOutputRH4);
            this.SetLEDForSystem((byte)data[data_pos], 0x02, imgOutputRH5);
            this.SetLEDForSystem((byte)data[data_pos], 0x04, imgOutputHH1);
            this.SetLEDForSystem((byte)data[data_pos], 0x08, imgOutputHH2);
            this.SetLEDForSystem((byte)data[data_pos], 0x10, imgOutputWaterSupply);
            this.SetLEDForSystem((byte)data[data_pos], 0x20, imgOutputWaterDrain);
            this.SetLEDForSystem((byte)data[data_pos], 0x40, imgOutputAlarm);

            // 264~273
            stemp = CalAddress.mGetConverterAddrToInt16(data, 265);
            // The value is already a double after multiplying by 0.1; the cast does not change the
            // result.
            uiTemp = string.Format("{0:F1}℃", (double)(stemp * 0.1));
            this.UpdateTextBlock(curTemper, uiTemp);

            stemp = CalAddress.mGetConverterAddrToInt16(data, 266);
            uiTemp = string.Format("{0:F1}%", (double)(stemp * 0.1));
            this.UpdateTextBlock(curHumid, uiTemp);

            // The outage-recovery countdown in register 269 takes priority. The stop-delay
            // countdown in register 268 is shown only when 269 is zero, and the text is cleared
            // when both are zero.
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 269);
            if(utemp > 0)
            {
                this.UpdateTextBlock(txtOPTime, string.Format("{0} : {1}{2}", Res2Str("remain_time_outage_recovery"), utemp, Res2Str("sec")));
            }
            else
            {
                utemp = CalAddress.mGetConverterAddrToUInt16(data, 268);
                if(utemp > 0 )
                    this.UpdateTextBlock(txtOPTime, string.Format("{0} : {1}{2}", Res2Str("remain_time_stop_delay"), utemp, Res2Str("sec")));
                else
                    this.UpdateTextBlock(txtOPTime, "");
            }

            // These flags only record state; the labels change on the next timer tick, so a stop
            // can take up to a second to start blinking.
            bRemoteStop = (CalAddress.mGetConverterAddrToUInt16(data, 270) > 0) ? true : false;
            bHalonStop = (CalAddress.mGetConverterAddrToUInt16(data, 271) > 0) ? true : false;


            //--------------------------------------------------
            // animation
            //--------------------------------------------------
            data_pos = CalAddress.mGetConverterAddressPos(261) + 1;

            // Input Fan Motor
            if ( (data[data_pos] & 0x01) > 0)
            {
                this.UpdateAnimation(ani, "AirBlower", true);
                this.UpdateAnimation(ani, "AirExhaust", true);
                this.UpdateAnimation(ani, "AirIntake", true);
            }
            else
            {
                this.UpdateAnimation(ani, "AirBlower", false);
                this.UpdateAnimation(ani, "AirExhaust", false);
                this.UpdateAnimation(ani, "AirIntake", false);
            }

            // Evaporator
            if (   ((data[data_pos] & 0x02) > 0)
                || ((data[data_pos] & 0x04) > 0)
                || ((data[data_pos] & 0x08) > 0)
                || ((data[data_pos] & 0x010) > 0)
                )
            {
                this.UpdateAnimation(ani, "Evaporator", true);
            }
            else
            {
                this.UpdateAnimation(ani, "Evaporator", false);
            }

            // Cycle1 Pipe
            if ( ((data[data_pos] & 0x02) > 0)  || ((data[data_pos] & 0x04) > 0) )
            {
                this.UpdateAnimation(ani, "Cycle1Pipe", true);
            }
            else
            {
                this.UpdateAnimation(ani, "Cycle1Pipe", false);
            }

            // Cycle2 Pipe
            if (((data[data_pos] & 0x08) > 0) || ((data[data_pos] & 0x010) > 0))
            {
                this.UpdateAnimation(ani, "Cycle2Pipe", true);
            }
            else
            {
                this.UpdateAnimation(ani, "Cycle2Pipe", false);
            }

            // Cycle1 SolenoidValve
            if ((data[data_pos] & 0x02) > 0)
            {
                this.UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            }
            else
            {
                this.UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            }

            // Cycle2 SolenoidValve
            if ((data[data_pos] & 0x08) > 0)
            {
                this.UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            }
            else
            {
                this.UpdateAnimation(ani, "Cycle2SolenoidValve", false);
            }

            // Cycle1 Cond Fan 
            if ((data[data_pos] & 0x04) > 0)
            {
                this.UpdateAnimation(ani, "Cycle1Compressor", true);
                this.UpdateAnimation(ani, "Cycle1Condensor", true);
                this.UpdateAnimation(ani, "Cycle1CondFan", true);
            }
            else
            {
                this.UpdateAnimation(ani, "Cycle1Compressor", false);
                this.UpdateAnimation(ani, "Cycle1Condensor", false);
                this.UpdateAnimation(ani, "Cycle1CondFan", false);
            }

            // Cycle2 Cond Fan 
            if ((data[data_pos] & 0x010) > 0)
            {
                this.UpdateAnimation(ani, "Cycle2Compressor", true);
                this.UpdateAnimation(ani, "Cycle2Condensor", true);
                this.UpdateAnimation(ani, "Cycle2CondFan", true);
            }
            else
            {
                this.UpdateAnimation(ani, "Cycle2Compressor", false);
                this.UpdateAnimation(ani, "Cycle2Condensor", false);
                this.UpdateAnimation(ani, "Cycle2CondFan", false);
            }
            // The heater and streamer tests need both output registers: RH1 to RH3 come from
            // register 261 and RH4, RH5, HH1 and HH2 from register 262.
            data_pos2 = CalAddress.mGetConverterAddressPos(262) + 1;
            // Heater
            if (    ((data[data_pos] & 0x20) > 0) || ((data[data_pos] & 0x40) > 0) || ((data[data_pos] & 0x80) > 0)
                  ||((data[data_pos2] & 0x01) > 0)||((data[data_pos2] & 0x02) > 0)
                )
            {
                this.UpdateAnimation(ani, "Heater", true);
            }
            else
            {
                this.UpdateAnimation(ani, "Heater", false);
            }

            // Streamer
            if(((data[data_pos2] & 0x04) > 0)||((data[data_pos2] & 0x08) > 0))
            {
                this.UpdateAnimation(ani, "Stream", true);
            }
            else
            {
                this.UpdateAnimation(ani, "Stream", false);
            }
            //--------------------------------------------------

        }
        /// <summary>
        /// Each setup handler passes a title, the text now on screen, a unit, the register number,
        /// a factor, a range hint and its limits. The factor is 10 for registers that UpdateUI
        /// shows in tenths and 1 for whole-number registers.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:-30.0~70.0℃", Res2Str("range"));
            // The range text shown to the user is built separately from the numeric limits; both
            // must be changed together to keep them matching.
            SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 200, 10, plusMinusValue, -30.0, 70.0);
        }
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:0.1~99.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), this.txtSetupHumid.Text, "%", 201, 10, plusMinusValue, 0.1, 99.9);
        }
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:1~255{1}", Res2Str("range"), Res2Str("sec"));
            // Outage recovery and stop delay accept 1 to 255 seconds and have no "unused" option,
            // unlike the delay registers that treat zero as off.
            ParameterSetupControllerValue(Res2Str("outage_recovery"), this.txtSetupPowerReturn.Text, Res2Str("sec"), 202, 1, plusMinusValue, 1, 255);
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:1~255{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("stop_delay"), this.txtSetupStopDelay.Text, Res2Str("sec"), 203, 1, plusMinusValue, 1, 255);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Zero here means the compressor alarm is off. The extra arguments offer 0 as a single
            // "unused" choice, and the last one reports whether the controller currently holds 0.
            // As in every handler, the recent_data index is the register number minus 200.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), this.txtSetupCompAlarm.Text, Res2Str("sec"), 204, 1, plusMinusValue, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:-9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("temper_cal"), this.txtSetupTempCorrection.Text, "℃", 206, 10, plusMinusValue, -9.9, 9.9);
        }
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:-9.9~9.9%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("humi_cal"), this.txtSetupHumidCorrection.Text, "%", 207, 10, plusMinusValue, -9.9, 9.9);
        }
        private void btnSetupCurrentCorrection_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:-9.9~9.9A", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("current_cal"), this.txtSetupCurrentCorrection.Text, "A", 208, 10, plusMinusValue, -9.9, 9.9);
        }
        /// <summary>
        /// List setups offer a fixed set of codes with labels; the labels must match the switch on
        /// the same register in UpdateUI.
        /// </summary>
        private void btnSetupSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems valueItem = new SetupWindows.ListValueItems();
            valueItem.Add(0, "220V");
            valueItem.Add(1, "380V");
            valueItem.Add(2, "440V");
            // recent_data[9] holds the current value of register 209, so the dialog opens on the
            // code in effect.
            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[9], 209, true, valueItem);
        }
        private void btnSetupSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:2~45㎏/h", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_capacity"), this.txtSetupSetupCapacity.Text, "㎏/h", 210, 1, plusMinusValue, 2, 45);
        }
        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:7~12{1}", Res2Str("range"), Res2Str("count"));
            ParameterSetupControllerValue(Res2Str("drain_count"), this.txtSetupDrainCount.Text, Res2Str("count"), 211, 1, plusMinusValue, 7, 12);
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // The cooling, heating and pump-down delays share one pattern: 1 to 250 seconds, or 0
            // chosen as "unused".
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), this.txtSetupCoolingDelay.Text, Res2Str("sec"), 212, 1
                                                            , plusMinusValue, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[12] == 0));
        }
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), this.txtSetupHeatingDelay.Text, Res2Str("sec"), 213, 1
                                                            , plusMinusValue, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[13] == 0));
        }
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), this.txtSetupPumpDown.Text, Res2Str("sec"), 214, 1
                                                            , plusMinusValue, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[14] == 0));
        }
        /// <summary>
        /// Changing the humidifier type also changes, on the next poll, whether the current row is
        /// shown and whether the drain output reads "pump" or "drain".
        /// </summary>
        private void btnSetupHumidifierType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems valueItem = new SetupWindows.ListValueItems();
            valueItem.Add(0, Res2Str("unused"));
            valueItem.Add(1, Res2Str("electrode"));
            valueItem.Add(2, Res2Str("heat_type"));
            valueItem.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[15], 215, true, valueItem);
        }
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems valueItem = new SetupWindows.ListValueItems();
            valueItem.Add(0, Res2Str("unused"));
            valueItem.Add(1, Res2Str("step1"));
            valueItem.Add(2, Res2Str("step2"));
            valueItem.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[16], 216, true, valueItem);
        }
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems valueItem = new SetupWindows.ListValueItems();
            valueItem.Add(0, Res2Str("unused"));
            valueItem.Add(1, Res2Str("step1"));
            valueItem.Add(2, Res2Str("step2"));
            valueItem.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[17], 217, true, valueItem);
        }
        /// <summary>
        /// Seven choices, with proportional control at code 6, matching the heating step switch and
        /// the heating percentage check in UpdateUI.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems valueItem = new SetupWindows.ListValueItems();
            valueItem.Add(0, Res2Str("unused"));
            valueItem.Add(1, Res2Str("step1"));
            valueItem.Add(2, Res2Str("step2"));
            valueItem.Add(3, Res2Str("step3"));
            valueItem.Add(4, Res2Str("step4"));
            valueItem.Add(5, Res2Str("step5"));
            valueItem.Add(6, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[18], 218, true, valueItem);
        }
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems valueItem = new SetupWindows.ListValueItems();
            valueItem.Add(0, Res2Str("unused"));
            valueItem.Add(1, Res2Str("step1"));
            valueItem.Add(2, Res2Str("step2"));
            valueItem.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[19], 219, true, valueItem);
        }
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:0.3~20.0℃", Res2Str("range"));
            // The deviation limits run from 0.3 to 20 in units of ℃ or %, sent with a factor of 10
            // because the registers hold tenths.
            SetupControllerValue(Res2Str("cooling_dev"), this.txtSetupCoolingDeviation.Text, "℃", 220, 10, plusMinusValue, 0.3, 20);
        }
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:0.3~20.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), this.txtSetupHeatingDeviation.Text, "℃", 221, 10, plusMinusValue, 0.3, 20);
        }
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:0.3~20.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), this.txtSetupHumidifyDeviation.Text, "%", 222, 10, plusMinusValue, 0.3, 20);
        }
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:0.3~20.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), this.txtSetupDehumidifyDeviation.Text, "%", 223, 10, plusMinusValue, 0.3, 20);
        }
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:-45.0~70.0℃", Res2Str("range"));
            // The high-temperature alarm accepts negative values, from -45.0 to 70.0 ℃, which fits
            // its signed read in UpdateUI.
            ParameterSetupControllerValue(Res2Str("alarm_high_temper"), this.txtSetupHighTempAlarm.Text, "℃", 234, 10, plusMinusValue, -45.0, 70.0);
        }
        /// <summary>
        /// Code 0 is normally open and 1 is normally closed, the same order UpdateUI uses when it
        /// reads register 235 as non-zero for "N.C.".
        /// </summary>
        private void btnSetupHalonCP_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems valueItem = new SetupWindows.ListValueItems();
            valueItem.Add(0, "N.O.");
            valueItem.Add(1, "N.C.");
            SetupControllerListValue(Res2Str("halon_cp"), controller.recent_data[35], 235, true, valueItem);
        }
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            string plusMinusValue = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            // A factor of 10 with limits of 0.1 to 10 ℃, plus zero as the "unused" choice, matches
            // the unsigned tenths shown for register 236.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_temper"), this.txtSetupDeHumidStopTemp.Text, "℃", 236, 10, plusMinusValue, 0.1, 10, true, 0, Res2Str("unused"), (controller.recent_data[36] == 0));
        }
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems valueItem = new SetupWindows.ListValueItems();
            valueItem.Add(0, Res2Str("unused"));
            valueItem.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[37], 237, true, valueItem);
        }
        private void btnSetupCompCP_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems valueItem = new SetupWindows.ListValueItems();
            valueItem.Add(0, "N.O.");
            valueItem.Add(1, "N.C.");
            SetupControllerListValue(Res2Str("comp_cp"), controller.recent_data[38], 238, true, valueItem);
        }


        /// <summary>
        /// The power toggle writes register 243, passing the current value from recent_data[43]. A
        /// missing controller is caught first with an error box, so no write is attempted.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            this.SetupChangePowerValue((ushort)243, (ushort)controller.recent_data[43], (ushort)1);
        }

        #region "InitializeUI" region
        /// <summary>
        /// Returns the view to a blank, idle state: the animation stops, the mode borders get the
        /// off style, the power image and stop labels are reset, and the value texts are cleared.
        /// </summary>
        public override void InitializeUI()
        {
            this.RunAnimation(ani, false);

            this.SetHVACState(bdCooing, false);
            this.SetHVACState(bdHeating, false);
            this.SetHVACState(bdHumid, false);
            this.SetHVACState(bdDehumid, false);

            SetImagePowerButton(this.imgPower, 0, 0);

            // The stop labels are hidden here, but the timer will show them again if UpdateUI
            // later sets either stop flag.
            ShowControl(this.txtHaronStop, false);
            ShowControl(this.txtRemoteStop, false);

            this.UpdateTextBlock(txtSetupTemper, "");
            this.UpdateTextBlock(txtSetupHumid, "");
            this.UpdateTextBlock(txtSetupCoolingDeviation, "");
            this.UpdateTextBlock(txtSetupHeatingDeviation, "");
            this.UpdateTextBlock(txtSetupHumidifyDeviation, "");
            this.UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            this.UpdateTextBlock(txtSetupCompAlarm, "");
            this.UpdateTextBlock(txtSetupCoolingDelay, "");
            this.UpdateTextBlock(txtSetupCoolingDeviation, "");
            this.UpdateTextBlock(txtSetupCoolingHumid, "");
            this.UpdateTextBlock(txtSetupCoolingStep, "");
            this.UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            this.UpdateTextBlock(txtSetupDeHumidStopTemp, "");
            this.UpdateTextBlock(txtSetupHeatingDelay, "");
            this.UpdateTextBlock(txtSetupHeatingDeviation, "");
            this.UpdateTextBlock(txtSetupHeatingStep, "");
            this.UpdateTextBlock(txtSetupHighTempAlarm, "");
            this.UpdateTextBlock(txtSetupHumid, "");
            this.UpdateTextBlock(txtSetupHumidCorrection, "");
            this.UpdateTextBlock(txtSetupHumidifyDeviation, "");
            this.UpdateTextBlock(txtSetupHumidStep, "");
            this.UpdateTextBlock(txtSetupPowerReturn, "");
            this.UpdateTextBlock(txtSetupPumpDown, "");
            this.UpdateTextBlock(txtSetupStopDelay, "");
            this.UpdateTextBlock(txtSetupTempCorrection, "");
            this.UpdateTextBlock(txtSetupTemper, "");

            this.UpdateTextBlock(curTemper, "");
            this.UpdateTextBlock(curHumid, "");
            // Passing zero as the state byte leaves the tested bit clear whatever mask is given,
            // so each listed LED gets its off state.
            this.SetLEDForSystem((byte)0, 0x01, imgOutputFan);
            this.SetLEDForSystem((byte)0, 0x04, imgOutputSV1);
            this.SetLEDForSystem((byte)0, 0x08, imgOutputComp1);
            this.SetLEDForSystem((byte)0, 0x010, imgOutputSV2);
            this.SetLEDForSystem((byte)0, 0x020, imgOutputComp2);
            this.SetLEDForSystem((byte)0, 0x04, imgOutputRH1);
            this.SetLEDForSystem((byte)0, 0x08, imgOutputRH2);
            this.SetLEDForSystem((byte)0, 0x010, imgOutputRH3);
            this.SetLEDForSystem((byte)0, 0x020, imgOutputRH4);
            this.SetLEDForSystem((byte)0, 0x040, imgOutputRH5);
            this.SetLEDForSystem((byte)0, 0x080, imgOutputHH1);
            this.SetLEDForSystem((byte)0, 0x01, imgOutputHH2);

            // The warning LEDs are reset the same way, with a zero byte, so the masks have no
            // effect on the result.
            this.SetLEDForWarning((byte)0, 0x01, imgWarnAirBlower);
            this.SetLEDForWarning((byte)0, 0x01, imgWarnTemperSensor);
            this.SetLEDForWarning((byte)0, 0x02, imgWarnHumiSensor);
            this.SetLEDForWarning((byte)0, 0x04, imgWarnComp1);
            this.SetLEDForWarning((byte)0, 0x08, imgWarnComp2);
            this.SetLEDForWarning((byte)0, 0x40, imgWarnHeater);
            this.SetLEDForWarning((byte)0, 0x80, imgWarnHumidifier);
            this.SetLEDForWarning((byte)0, 0x01, imgWarnWaterLeak);
            this.SetLEDForWarning((byte)0, 0x02, imgWarnWaterLevelBarConnect);
            this.SetLEDForWarning((byte)0, 0x10, imgWarnHighTemper);
            this.SetLEDForWarning((byte)0, 0x80, imgWarnWaterSupply);

            // The running-hour texts are cleared as well; they are filled again on the next
            // UpdateUI.
            this.UpdateTextBlock(txtComp1AccumTime, "");
            this.UpdateTextBlock(txtComp2AccumTime, "");
            this.UpdateTextBlock(txtHumi1AccumTime, "");
            this.UpdateTextBlock(txtHumi2AccumTime, "");
            this.UpdateTextBlock(txtHeating1AccumTime, "");
            this.UpdateTextBlock(txtHeating2AccumTime, "");
            this.UpdateTextBlock(txtHeating3AccumTime, "");
            this.UpdateTextBlock(txtHeating4AccumTime, "");
            this.UpdateTextBlock(txtHeating5AccumTime, "");


        }
        #endregion
    }
}
