/*
 * Shows one climate-control unit's register block in a WPF detail view and lets the user change
 * its settings. UpdateUI takes a raw byte buffer and reads each register through the CalAddress
 * helpers. It turns those values into text, LED images, border styles and named animations, and
 * InitializeUI blanks the same controls and the schedule properties. Most click handlers work the
 * other way: they pass a register address, a scale, a range and the value cached in
 * controller.recent_data to base-class setup helpers. The schedule times that UpdateUI decodes are
 * kept in public properties, so btnSchedule_Click can seed its dialog from them and write all
 * fifteen schedule words back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Facilities;

using Util;

using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_AIRCON_HIGHTYPE_V118 : BaseDetailView
    {
        /// <summary>
        /// Style applied to a mode border when its bit in register 244 is set, with hvacOffStyle
        /// used when the bit is clear. Both stay null until Init runs, and a missing key or a
        /// resource that is not a Style also leaves them null.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

		/// <summary>
		/// Builds the controls and loads the styles, but assigns no controller and leaves the
		/// controller name text as the XAML sets it.
		/// </summary>
		public DV_AIRCON_HIGHTYPE_V118()
		{
            InitializeComponent();
            Init();
		}
		/// <summary>
		/// Binds the view to one controller. Its name is shown in txtDetailController, and the
		/// click handlers later read controller.recent_data for the current register values.
		/// </summary>
		public DV_AIRCON_HIGHTYPE_V118(Common.Controller ctrl)
        {
            InitializeComponent();

			controller = ctrl;
            UpdateTextBlock(txtDetailController, ctrl.Name);
            // Init reads this.Resources, which WPF fills from the XAML during InitializeComponent,
            // so Init has to run after that call.
            Init();
        }

        /// <summary>
        /// Looks up the two HVAC border styles by key once, so SetHVACStateCall can swap them on
        /// every update without a resource lookup.
        /// </summary>
        private void Init()
        {
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;
        }

        /// <summary>
        /// Shows or collapses a grid row from any thread. On the row's own dispatcher thread it
        /// resizes at once; otherwise it queues the same call with BeginInvoke and returns before
        /// the resize happens.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }

        /// <summary>
        /// Does the actual resize and has to run on the row's dispatcher thread. True gives a fixed
        /// 45-pixel row, and false gives a 0-pixel row that hides its content while leaving the row
        /// in the grid.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }
        /// <summary>
        /// Delegate type that lets BeginInvoke carry the row and the flag to
        /// ShowTHCurrentInCurValuesPanelCall.
        /// </summary>
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);

        /// <summary>
        /// Unlike ShowTHCurrentInCurValuesPanel, this never checks thread access and always queues,
        /// even on the UI thread. The style therefore changes after the current dispatcher work
        /// finishes, and calls queued in sequence at the same priority are applied in that order.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// Picks one of the two cached styles. It runs on the border's dispatcher thread because it
        /// is only reached through the BeginInvoke in SetHVACState.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }
        /// <summary>
        /// Delegate type for passing the border and its state through BeginInvoke.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// Turns the weekday register (address 206) into a localized name, counting from 1 = Sunday
        /// up to 7 = Saturday. DayOfWeekToU16 uses the same numbering in the other direction.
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
                // Zero, values above 7 and any other code give the literal text unknown, which is
                // not passed through Res2Str.
                default: return "unknown";
            }
        }

        bool bHaronStop = false, bRemoteStop = false;
        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Decodes one full register snapshot into the view, reading addresses from 200 up to 352
        /// in ascending groups. Values are whole 16-bit words (signed or unsigned, often scaled by
        /// 0.1), single bits of a word, or the two bytes of a word. The animation block at the end
        /// re-reads 207 and 208 after all text is updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Only a null or empty buffer is rejected here. Every read below assumes the buffer
            // reaches the highest address used, 352.
            if (data == null) return;
            if (data.Length <= 0) return;

            byte[] addr = new byte[2];
            Int16 i16value;
            UInt16 ui16value;
            string strVal;
            int pos;
            int pos2 = 0;

            // Builds the controller clock from registers 205 (two-digit year, shown plus 2000),
            // 204 month, 203 day, 200 hour, 201 minute and 202 second. D2 pads single digits, so a
            // minute of 5 shows as 05, and the weekday name from 206 goes in parentheses.
            strVal = string.Format("{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}({6})"
                    , CalAddress.mGetConverterAddrToUInt16(data, 205) + 2000, CalAddress.mGetConverterAddrToUInt16(data, 204), CalAddress.mGetConverterAddrToUInt16(data, 203)
                    , CalAddress.mGetConverterAddrToUInt16(data, 200), CalAddress.mGetConverterAddrToUInt16(data, 201), CalAddress.mGetConverterAddrToUInt16(data, 202)
                    , GetDayOfWeek(CalAddress.mGetConverterAddrToUInt16(data, 206)));
            UpdateTextBlock(txtClock, strVal);

            // Register 207 holds the first group of output states. mGetConverterAddressPos gives
            // the byte offset of the word. pos + 1 is its low byte (bits 0x01 to 0x80) and pos + 0
            // its high byte; the bit handlers' masks of 0x100 and up correspond to pos + 0. Each
            // SetLEDForSystem call lights one image from one bit.
            pos = CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[pos + 1], 0x01, imgOutputFan1);
            SetLEDForSystem(data[pos + 1], 0x02, imgOutputSV1);
            SetLEDForSystem(data[pos + 1], 0x04, imgOutputComp1);
            SetLEDForSystem(data[pos + 1], 0x08, imgOutputSV2);
            SetLEDForSystem(data[pos + 1], 0x10, imgOutputComp2);
            SetLEDForSystem(data[pos + 1], 0x20, imgOutputHH1);
            SetLEDForSystem(data[pos + 1], 0x40, imgOutputHH2);
            SetLEDForSystem(data[pos + 1], 0x80, imgOutputAlarm);

            // Register 208 continues the outputs in its low byte, using bits 0x01 to 0x40 only.
            pos = CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[pos + 1], 0x01, imgOutputHH3);
            SetLEDForSystem(data[pos + 1], 0x02, imgOutputHH4);
            SetLEDForSystem(data[pos + 1], 0x04, imgOutputHH5);
            SetLEDForSystem(data[pos + 1], 0x08, imgOutputHM1);
            SetLEDForSystem(data[pos + 1], 0x10, imgOutputHM2);
            SetLEDForSystem(data[pos + 1], 0x20, imgOutputWaterSupply);
            SetLEDForSystem(data[pos + 1], 0x40, imgOutputWaterDrain);


            // Load current is a signed word in tenths of an ampere: raw 125 shows as 12.5A and raw
            // -3 as -0.3A.
            i16value = CalAddress.mGetConverterAddrToInt16(data, 214);
            strVal = string.Format("{0:F1}A", (double)i16value * 0.1);
            UpdateTextBlock(curcurrent, strVal);

            // Registers 215 to 218 are the four analog output levels, shown unsigned and unscaled,
            // so raw 75 shows as 75%.
            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 215);
            strVal = string.Format("{0}%", ui16value);
            UpdateTextBlock(txtAO1, strVal);

            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 216);
            strVal = string.Format("{0}%", ui16value);
            UpdateTextBlock(txtAO2, strVal);

            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 217);
            strVal = string.Format("{0}%", ui16value);
            UpdateTextBlock(txtAO3, strVal);

            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 218);
            strVal = string.Format("{0}%", ui16value);
            UpdateTextBlock(txtAO4, strVal);


            // Only one delay is shown: 219 if it is positive, otherwise 220 if that is positive.
            // With 219 = 0 and 220 = 30 the text is 30 plus the localized seconds unit, and a
            // negative value counts the same as zero.
            i16value = CalAddress.mGetConverterAddrToInt16(data, 219);
            if (i16value > 0)
            {
                strVal = string.Format("{0}{1}", i16value, Res2Str("sec"));
                UpdateTextBlock(txtDelayTime, strVal);
            }
            else
            {
                i16value = CalAddress.mGetConverterAddrToInt16(data, 220);
                if (i16value > 0)
                {
                    strVal = string.Format("{0}{1}", i16value, Res2Str("sec"));
                    UpdateTextBlock(txtDelayTime, strVal);
                }
                else
                {
                    // When both delays are zero or negative, the text is cleared rather than
                    // showing 0.
                    UpdateTextBlock(txtDelayTime, "");
                }
            }

            // Control temperature and humidity are signed tenths: raw 235 gives 23.5℃ and raw 452
            // gives 45.2%.
            i16value = CalAddress.mGetConverterAddrToInt16(data, 222);
            strVal = string.Format("{0:F1}℃", (double)i16value * 0.1);
            UpdateTextBlock(ControlTemper, strVal);
            i16value = CalAddress.mGetConverterAddrToInt16(data, 223);
            strVal = string.Format("{0:F1}%", (double)i16value * 0.1);
            UpdateTextBlock(ControlHumid, strVal);

            // Registers 224 to 228 are signed, unscaled percentages for the cooling, heating,
            // humidifying, dehumidifying and air-blow outputs.
            i16value = CalAddress.mGetConverterAddrToInt16(data, 224);
            strVal = string.Format("{0}%", i16value);
            UpdateTextBlock(ProCoolingoutput, strVal);
            i16value = CalAddress.mGetConverterAddrToInt16(data, 225);
            strVal = string.Format("{0}%", i16value);
            UpdateTextBlock(ProHeatingoutput, strVal);
            i16value = CalAddress.mGetConverterAddrToInt16(data, 226);
            strVal = string.Format("{0}%", i16value);
            UpdateTextBlock(ProHumioutput, strVal);
            i16value = CalAddress.mGetConverterAddrToInt16(data, 227);
            strVal = string.Format("{0}%", i16value);
            UpdateTextBlock(ProDeHumioutput, strVal);
            i16value = CalAddress.mGetConverterAddrToInt16(data, 228);
            strVal = string.Format("{0}%", i16value);
            UpdateTextBlock(ProAirBlow, strVal);

            // In the low byte of register 244, bit 0x01 drives the power image, 0x04 cooling, 0x08
            // heating, 0x10 humidifying and 0x20 dehumidifying. For a low byte of 0x15, the power
            // bit is set and the cooling and humidifying borders get hvacOnStyle, while the other
            // two get hvacOffStyle.
            pos = CalAddress.mGetConverterAddressPos(244);
            SetImagePowerButton(imgPower, data[pos + 1], 0x01);
            // Every mode border is set on every update, on or off, so a cleared bit resets a
            // border that an earlier snapshot switched on.
            if ((data[pos + 1] & 0x04) > 0) SetHVACState(bdCooing, true);
            else SetHVACState(bdCooing, false);

			if ((data[pos + 1] & 0x08) > 0) SetHVACState(bdHeating, true);
            else SetHVACState(bdHeating, false);

			if ((data[pos + 1] & 0x10) > 0) SetHVACState(bdHumid, true);
            else SetHVACState(bdHumid, false);

			if ((data[pos + 1] & 0x20) > 0) SetHVACState(bdDehumid, true);
            else SetHVACState(bdDehumid, false);


            // Register 245 is a warning word read as two bytes. The low byte (pos + 1) carries
            // seven warnings on bits 0x01, 0x02 and 0x08 to 0x80, and the high byte (pos + 0)
            // carries eight more on all of its bits.
            pos = CalAddress.mGetConverterAddressPos(245);
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnTempSensor);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnHumiSensor);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnCurrent);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnFan1);
            SetLEDForWarning(data[pos + 1], 0x20, imgWarnLowPress);
            SetLEDForWarning(data[pos + 1], 0x40, imgWarnComp1);
            SetLEDForWarning(data[pos + 1], 0x80, imgWarnLowPress2);
            // From here on the reads use the high byte of 245, where bit 0x01 is bit 0x100 of the
            // whole word.
            SetLEDForWarning(data[pos + 0], 0x01, imgWarnComp2);
            SetLEDForWarning(data[pos + 0], 0x02, imgWarnHeater);
            SetLEDForWarning(data[pos + 0], 0x04, imgWarnHumidifierOvercurrent);
            SetLEDForWarning(data[pos + 0], 0x08, imgWarnWL);
            SetLEDForWarning(data[pos + 0], 0x10, imgWarnDisPress);
            SetLEDForWarning(data[pos + 0], 0x20, imgWarnHarol);
            SetLEDForWarning(data[pos + 0], 0x40, imgWarnLowTemp);
            SetLEDForWarning(data[pos + 0], 0x80, imgWarnHighTemp);

            // Register 246 continues the warnings: all eight low-byte bits, then high-byte bits
            // 0x01 to 0x08, which are word bits 0x100 to 0x800.
            pos = CalAddress.mGetConverterAddressPos(246);
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnLowHumi);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnHighHumi);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnlowpressinstability1);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnlowpressinstability2);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnFilter);
            SetLEDForWarning(data[pos + 1], 0x20, imgWarnCtrlTemp);
            SetLEDForWarning(data[pos + 1], 0x40, imgWarnCtrlHumi);
            SetLEDForWarning(data[pos + 1], 0x80, imgWarnwaterlevel);
            SetLEDForWarning(data[pos + 0], 0x01, imgWarnlackwater);
            SetLEDForWarning(data[pos + 0], 0x02, imgWarnwatersupply);
            SetLEDForWarning(data[pos + 0], 0x04, imgWarnDrainagewater);
            SetLEDForWarning(data[pos + 0], 0x08, imgWarnovercurrent);


            // Setpoints at 247 to 252 are signed tenths, the inverse of the 10.0 scale the
            // matching setup handlers pass. Raw -200 shows -20.0℃, the bottom of the
            // set-temperature range.
            i16value = CalAddress.mGetConverterAddrToInt16(data, 247);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", (double)i16value * 0.1));

            i16value = CalAddress.mGetConverterAddrToInt16(data, 248);
            UpdateTextBlock(txtSetupDevCooling, string.Format("{0:F1}℃", (double)i16value * 0.1));

            i16value = CalAddress.mGetConverterAddrToInt16(data, 249);
            UpdateTextBlock(txtSetupDevHeating, string.Format("{0:F1}℃", (double)i16value * 0.1));

            i16value = CalAddress.mGetConverterAddrToInt16(data, 250);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", (double)i16value * 0.1));

            i16value = CalAddress.mGetConverterAddrToInt16(data, 251);
            UpdateTextBlock(txtSetupDevHumidify, string.Format("{0:F1}%", (double)i16value * 0.1));

            i16value = CalAddress.mGetConverterAddrToInt16(data, 252);
            UpdateTextBlock(txtSetupDevDehumidify, string.Format("{0:F1}%", (double)i16value * 0.1));

			// Registers 254 to 260 are unsigned second counts where 0 means unused. The matching
			// handlers pass 0 as their match value, so the value shown as unused here is the one
			// they treat as unused.
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 254);
            if (ui16value == 0)
                UpdateTextBlock(txtParamSetupOutageRecovery, Res2Str("unused"));
            else
                UpdateTextBlock(txtParamSetupOutageRecovery, string.Format("{0}{1}", ui16value, Res2Str("sec")));

            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 255);
            if (ui16value == 0)
                UpdateTextBlock(txtParamSetupStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtParamSetupStopDelay, string.Format("{0}{1}", ui16value, Res2Str("sec")));

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 256);
            if (ui16value == 0)
                UpdateTextBlock(txtParamSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtParamSetupCoolingDelay, string.Format("{0}{1}", ui16value, Res2Str("sec")));

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 257);
            if (ui16value == 0)
                UpdateTextBlock(txtParamSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtParamSetupHeatingDelay, string.Format("{0}{1}", ui16value, Res2Str("sec")));

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 258);
            if (ui16value == 0)
                UpdateTextBlock(txtParamSetupHumidDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtParamSetupHumidDelay, string.Format("{0}{1}", ui16value, Res2Str("sec")));

            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 259);
            if (ui16value == 0)
                UpdateTextBlock(txtParamSetupCompDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtParamSetupCompDelay, string.Format("{0}{1}", ui16value, Res2Str("sec")));

            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 260);
            if (ui16value == 0)
                UpdateTextBlock(txtParamSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtParamSetupPumpDown, string.Format("{0}{1}", ui16value, Res2Str("sec")));

			// Run mode 261 is an index from 0 to 4. btnSetupRunMode_Click offers the same
			// index-to-label pairs, and any other value shows unknown.
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 261);
            switch (ui16value)
            {
                case 0x00: UpdateTextBlock(txtOSSetupControlMode, "냉방"); break;
                case 0x01: UpdateTextBlock(txtOSSetupControlMode, "난방"); break;
                case 0x02: UpdateTextBlock(txtOSSetupControlMode, "가습"); break;
                case 0x03: UpdateTextBlock(txtOSSetupControlMode, "제습"); break;
                case 0x04: UpdateTextBlock(txtOSSetupControlMode, "항온항습"); break;
                default: UpdateTextBlock(txtOSSetupControlMode, "unknown"); break;
            }

			// Cooling control method 262 is an index from 0 to 3, the same list
			// btnCoolingControl_Click offers.
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 262);
            switch (ui16value)
            {
                case 0x00: UpdateTextBlock(txtSetupCoolingControl, "사용안함"); break;
                case 0x01: UpdateTextBlock(txtSetupCoolingControl, "스텝"); break;
                case 0x02: UpdateTextBlock(txtSetupCoolingControl, "정비례"); break;
                case 0x03: UpdateTextBlock(txtSetupCoolingControl, "역비례"); break;
                default: UpdateTextBlock(txtSetupCoolingControl, "unknown"); break;
            }

			// In register 263, bits 0x01 and 0x02 are the two cooling units' flags and 0x04 picks
			// between two changeover labels. btnCoolingSet1 to btnCoolingSet3 toggle these same
			// masks with these same label pairs.
			pos = CalAddress.mGetConverterAddressPos(263);
            UpdateTextBlock(CoolOperationUnit1, (data[pos + 1] & 0x01) > 0 ? "운전" : "정지");
            UpdateTextBlock(CoolOperationUnit2, (data[pos + 1] & 0x02) > 0 ? "운전" : "정지");
            UpdateTextBlock(CoolInterchangemethod, (data[pos + 1] & 0x04) > 0 ? "적산" : "순차");
			
			// Heating control method 264 uses the same four-entry list as cooling and as
			// btnHeatingControl_Click.
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 264);
            switch (ui16value)
            {
                case 0x00: UpdateTextBlock(txtSetupHeatingControl, "사용안함"); break;
                case 0x01: UpdateTextBlock(txtSetupHeatingControl, "스텝"); break;
                case 0x02: UpdateTextBlock(txtSetupHeatingControl, "정비례"); break;
                case 0x03: UpdateTextBlock(txtSetupHeatingControl, "역비례"); break;
                default: UpdateTextBlock(txtSetupHeatingControl, "unknown"); break;
            }
			
            // In register 265, bits 0x01 to 0x10 are heating units 1 to 5 and bit 0x20 is the
            // changeover label, matching btnHeatingSet1 to btnHeatingSet6.
            pos = CalAddress.mGetConverterAddressPos(265);
            UpdateTextBlock(HeatOperationUnit1, (data[pos + 1] & 0x01) > 0 ? "운전" : "정지");
            UpdateTextBlock(HeatOperationUnit2, (data[pos + 1] & 0x02) > 0 ? "운전" : "정지");
            UpdateTextBlock(HeatOperationUnit3, (data[pos + 1] & 0x04) > 0 ? "운전" : "정지");
            UpdateTextBlock(HeatOperationUnit4, (data[pos + 1] & 0x08) > 0 ? "운전" : "정지");
            UpdateTextBlock(HeatOperationUnit5, (data[pos + 1] & 0x10) > 0 ? "운전" : "정지");
            UpdateTextBlock(HeatInterchangemethod, (data[pos + 1] & 0x20) > 0 ? "적산" : "순차");

			// Register 266 has five methods, index 0 to 4, matching the five items of
			// btnDeHumiControl_Click.
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 266);
            switch (ui16value)
            {
                case 0x00: UpdateTextBlock(txtSetupDeHumingControl, "사용안함"); break;
                case 0x01: UpdateTextBlock(txtSetupDeHumingControl, "전극봉"); break;
                case 0x02: UpdateTextBlock(txtSetupDeHumingControl, "가열식"); break;
                case 0x03: UpdateTextBlock(txtSetupDeHumingControl, "정비례"); break;
                case 0x04: UpdateTextBlock(txtSetupDeHumingControl, "역비례"); break;
                default: UpdateTextBlock(txtSetupDeHumingControl, "unknown"); break;
            }

			// Register 267 has two unit bits, a changeover bit 0x04 and a use bit 0x08. These are
			// the masks btnDeHumiSet1 to btnDeHumiSet4 write.
			pos = CalAddress.mGetConverterAddressPos(267);
            UpdateTextBlock(DeHumiOperationUnit1, (data[pos + 1] & 0x01) > 0 ? "운전" : "정지");
            UpdateTextBlock(DeHumiOperationUnit2, (data[pos + 1] & 0x02) > 0 ? "운전" : "정지");
            UpdateTextBlock(DeHumiInterchangemethod, (data[pos + 1] & 0x04) > 0 ? "적산" : "순차");
            UpdateTextBlock(DeHumiCoolingDeHumi, (data[pos + 1] & 0x08) > 0 ? "사용함" : "사용안함");

			// Electrode voltage 268 is stored as an index, not in volts: raw 2 shows 440V.
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 268);
            switch (ui16value)
            {
                case 0x00: UpdateTextBlock(Humiingelectroderod, "220V"); break;
                case 0x01: UpdateTextBlock(Humiingelectroderod, "380V"); break;
                case 0x02: UpdateTextBlock(Humiingelectroderod, "440V"); break;
                case 0x03: UpdateTextBlock(Humiingelectroderod, "460V"); break;
                case 0x04: UpdateTextBlock(Humiingelectroderod, "480V"); break;
                default: UpdateTextBlock(Humiingelectroderod, "unknown"); break;
            }

			// Humidifier capacity 269 and drain count 270 are plain integers with no scaling,
			// matching the 1.0 scale their handlers pass.
			i16value = CalAddress.mGetConverterAddrToInt16(data, 269);
            strVal = string.Format("{0}kg", i16value);
            UpdateTextBlock(Humiingelectrodvolume, strVal);

			i16value = CalAddress.mGetConverterAddrToInt16(data, 270);
            strVal = string.Format("{0}회", i16value);
            UpdateTextBlock(HumiingelectrodNumber, strVal);

			// Dehumidification type 271 has only two valid indexes, 0 and 1, and anything else
			// shows unknown.
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 271);
            switch (ui16value)
            {
                case 0x00: UpdateTextBlock(Dehumidificationtype, "냉방"); break;
                case 0x01: UpdateTextBlock(Dehumidificationtype, "난방"); break;
                default: UpdateTextBlock(Dehumidificationtype, "unknown"); break;
            }

			// Dehumidification control method 272 uses the same four-entry list as 262 and 264.
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 272);
            switch (ui16value)
            {
                case 0x00: UpdateTextBlock(DehumidificationtypeControl, "사용안함"); break;
                case 0x01: UpdateTextBlock(DehumidificationtypeControl, "스텝"); break;
                case 0x02: UpdateTextBlock(DehumidificationtypeControl, "정비례"); break;
                case 0x03: UpdateTextBlock(DehumidificationtypeControl, "역비례"); break;
                default: UpdateTextBlock(DehumidificationtypeControl, "unknown"); break;
            }

			// Dehumidify stop temperature 273 is read unsigned, unlike the other temperatures, so
			// it never shows a negative value. 0 shows unused and raw 155 shows 15.5℃.
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 273);
            if (ui16value == 0)
                UpdateTextBlock(Dehumistoptemperature, Res2Str("unused"));
            else
                UpdateTextBlock(Dehumistoptemperature, string.Format("{0:F1}℃", (double)ui16value * 0.1));

			// Registers 274 to 277 each choose what one analog output follows, index 0 to 7, with
			// the same eight labels the btnControltypeAo handlers list.
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 274);
            switch (ui16value)
            {
                case 0x00: UpdateTextBlock(AO1typeControl, "사용안함"); break;
                case 0x01: UpdateTextBlock(AO1typeControl, "냉방"); break;
                case 0x02: UpdateTextBlock(AO1typeControl, "난방"); break;
                case 0x03: UpdateTextBlock(AO1typeControl, "가습"); break;
                case 0x04: UpdateTextBlock(AO1typeControl, "제습"); break;
                case 0x05: UpdateTextBlock(AO1typeControl, "송풍"); break;
                case 0x06: UpdateTextBlock(AO1typeControl, "온도"); break;
                case 0x07: UpdateTextBlock(AO1typeControl, "습도"); break;
                default: UpdateTextBlock(AO1typeControl, "unknown"); break;
            }

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 275);
            switch (ui16value)
            {
                case 0x00: UpdateTextBlock(AO2typeControl, "사용안함"); break;
                case 0x01: UpdateTextBlock(AO2typeControl, "냉방"); break;
                case 0x02: UpdateTextBlock(AO2typeControl, "난방"); break;
                case 0x03: UpdateTextBlock(AO2typeControl, "가습"); break;
                case 0x04: UpdateTextBlock(AO2typeControl, "제습"); break;
                case 0x05: UpdateTextBlock(AO2typeControl, "송풍"); break;
                case 0x06: UpdateTextBlock(AO2typeControl, "온도"); break;
                case 0x07: UpdateTextBlock(AO2typeControl, "습도"); break;
                default: UpdateTextBlock(AO2typeControl, "unknown"); break;
            }

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 276);
            switch (ui16value)
            {
                case 0x00: UpdateTextBlock(AO3typeControl, "사용안함"); break;
                case 0x01: UpdateTextBlock(AO3typeControl, "냉방"); break;
                case 0x02: UpdateTextBlock(AO3typeControl, "난방"); break;
                case 0x03: UpdateTextBlock(AO3typeControl, "가습"); break;
                case 0x04: UpdateTextBlock(AO3typeControl, "제습"); break;
                case 0x05: UpdateTextBlock(AO3typeControl, "송풍"); break;
                case 0x06: UpdateTextBlock(AO3typeControl, "온도"); break;
                case 0x07: UpdateTextBlock(AO3typeControl, "습도"); break;
                default: UpdateTextBlock(AO3typeControl, "unknown"); break;
            }

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 277);
            switch (ui16value)
            {
                case 0x00: UpdateTextBlock(AO4typeControl, "사용안함"); break;
                case 0x01: UpdateTextBlock(AO4typeControl, "냉방"); break;
                case 0x02: UpdateTextBlock(AO4typeControl, "난방"); break;
                case 0x03: UpdateTextBlock(AO4typeControl, "가습"); break;
                case 0x04: UpdateTextBlock(AO4typeControl, "제습"); break;
                case 0x05: UpdateTextBlock(AO4typeControl, "송풍"); break;
                case 0x06: UpdateTextBlock(AO4typeControl, "온도"); break;
                case 0x07: UpdateTextBlock(AO4typeControl, "습도"); break;
                default: UpdateTextBlock(AO4typeControl, "unknown"); break;
            }

			// Corrections 278 to 281 are read through mGetConverterAddrToSByteIgnoreHighBit and
			// shown as whole percent. This matches the scale of 1 and the -20 to 20 range of
			// btnAO1Correction_Click and its siblings.
			i16value = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 278);
            UpdateTextBlock(txtAOSetup1Correction, string.Format("{0}%", i16value));
            i16value = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 279);
            UpdateTextBlock(txtAOSetup2Correction, string.Format("{0}%", i16value));
            i16value = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 280);
            UpdateTextBlock(txtAOSetup3Correction, string.Format("{0}%", i16value));
            i16value = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 281);
            UpdateTextBlock(txtAOSetup4Correction, string.Format("{0}%", i16value));

			// Low-byte bits 0x01 to 0x08 of register 282 choose, for each analog channel, between
			// the 4~20mA and 0~20mA labels.
			pos = CalAddress.mGetConverterAddressPos(282);

            UpdateTextBlock(AOofsetCH1, (data[pos + 1] & 0x01) > 0 ? "4~20mA" : "0~20mA");
            UpdateTextBlock(AOofsetCH2, (data[pos + 1] & 0x02) > 0 ? "4~20mA" : "0~20mA");
            UpdateTextBlock(AOofsetCH3, (data[pos + 1] & 0x04) > 0 ? "4~20mA" : "0~20mA");
            UpdateTextBlock(AOofsetCH4, (data[pos + 1] & 0x08) > 0 ? "4~20mA" : "0~20mA");

			// Analog scaling bounds 283 to 286 are signed tenths, the inverse of the scale of 10
			// passed by btnAnalogTemplow_Click and the others.
			i16value = CalAddress.mGetConverterAddrToInt16(data, 283);
            UpdateTextBlock(txtAoLowTemper, string.Format("{0:F1}℃", (double)i16value * 0.1));
            i16value = CalAddress.mGetConverterAddrToInt16(data, 284);
            UpdateTextBlock(txtAoHighTemper, string.Format("{0:F1}℃", (double)i16value * 0.1));
            i16value = CalAddress.mGetConverterAddrToInt16(data, 285);
            UpdateTextBlock(txtAoLowHumid, string.Format("{0:F1}%", (double)i16value * 0.1));
            i16value = CalAddress.mGetConverterAddrToInt16(data, 286);
            UpdateTextBlock(txtAoHighHumid, string.Format("{0:F1}%", (double)i16value * 0.1));

			// Register 287 holds one contact-type bit per digital input: a set bit shows N.C. and
			// a clear bit shows N.O.
			pos = CalAddress.mGetConverterAddressPos(287);
			UpdateTextBlock(txtCPFan, (data[pos + 1] & 0x01) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPLowPress1, (data[pos + 1] & 0x02) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPComp1, (data[pos + 1] & 0x04) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPLowPress2, (data[pos + 1] & 0x08) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPComp2, (data[pos + 1] & 0x10) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHeat, (data[pos + 1] & 0x20) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHimid, (data[pos + 1] & 0x40) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPWl, (data[pos + 1] & 0x80) > 0 ? "N.C." : "N.O.");
            // This is the high byte of 287: bits 0x01 to 0x10 here are word bits 0x100 to 0x1000,
            // the masks btnDicontact9 to btnDicontact13 toggle.
            UpdateTextBlock(txtCPSequestration, (data[pos + 0] & 0x01) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHalon, (data[pos + 0] & 0x02) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPRemote, (data[pos + 0] & 0x04) > 0 ? "N.C." : "N.O.");
			UpdateTextBlock(txtCPWaterlev1, (data[pos + 0] & 0x08) > 0 ? "N.C." : "N.O.");
			UpdateTextBlock(txtCPWaterlev2, (data[pos + 0] & 0x10) > 0 ? "N.C." : "N.O.");

			// Detection times 288 to 300 are unsigned seconds, with 0 meaning unused. Each one has
			// a btnDetectiontime handler that writes the same address.
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 288);
            if (ui16value == 0)
                UpdateTextBlock(txtISTSetupAirblower1, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupAirblower1, string.Format("{0}{1}", ui16value, Res2Str("sec")));

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 289);
            if (ui16value == 0)
                UpdateTextBlock(txtISTLowpress1, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTLowpress1, string.Format("{0}{1}", ui16value, Res2Str("sec")));

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 290);
            if (ui16value == 0)
                UpdateTextBlock(txtISTSetupComp1, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupComp1, string.Format("{0}{1}", ui16value, Res2Str("sec")));

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 291);
            if (ui16value == 0)
                UpdateTextBlock(txtISTLowpress2, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTLowpress2, string.Format("{0}{1}", ui16value, Res2Str("sec")));

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 292);
            if (ui16value == 0)
                UpdateTextBlock(txtISTSetupComp2, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupComp2, string.Format("{0}{1}", ui16value, Res2Str("sec")));

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 293);
            if (ui16value == 0)
                UpdateTextBlock(txtISTSetupHeater, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupHeater, string.Format("{0}{1}", ui16value, Res2Str("sec")));

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 294);
            if (ui16value == 0)
                UpdateTextBlock(txtISTSetupHumid, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupHumid, string.Format("{0}{1}", ui16value, Res2Str("sec")));

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 295);
            if (ui16value == 0)
                UpdateTextBlock(txtISTSetupWaterLeakage, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupWaterLeakage, string.Format("{0}{1}", ui16value, Res2Str("sec")));

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 296);
            if (ui16value == 0)
                UpdateTextBlock(txtISTSetupFilterDP, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupFilterDP, string.Format("{0}{1}", ui16value, Res2Str("sec")));

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 297);
            if (ui16value == 0)
                UpdateTextBlock(txtISTSetupHalon, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupHalon, string.Format("{0}{1}", ui16value, Res2Str("sec")));

			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 298);
            if (ui16value == 0)
                UpdateTextBlock(txtISTSetupRemoteStop, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupRemoteStop, string.Format("{0}{1}", ui16value, Res2Str("sec")));  
			
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 299);
            if (ui16value == 0)
                UpdateTextBlock(txtISTSetupwaterlevel1, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupwaterlevel1, string.Format("{0}{1}", ui16value, Res2Str("sec")));
			
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 300);
            if (ui16value == 0)
                UpdateTextBlock(txtISTSetupwaterlevel2, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupwaterlevel2, string.Format("{0}{1}", ui16value, Res2Str("sec")));

			// -401 is the "unused" marker for the temperature alarms. It equals -40.1 × 10, which
			// is the match value the alarm buttons pass as is, one step below the -40.0
			// minimum.
			i16value = CalAddress.mGetConverterAddrToInt16(data, 301);
            if (i16value == -401)
                UpdateTextBlock(txtAlarmSetupLowTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupLowTemp, string.Format("{0:F1}℃", (double)i16value * 0.1));

            i16value = CalAddress.mGetConverterAddrToInt16(data, 302);
            if (i16value == -401)
                UpdateTextBlock(txtAlarmSetupHighTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupHighTemp, string.Format("{0:F1}℃", (double)i16value * 0.1));

			// Humidity alarms use -1 rather than -401 as the unused marker, so raw 0 is a real
			// 0.0% limit and raw 850 shows 85.0%.
			i16value = CalAddress.mGetConverterAddrToInt16(data, 303);
            if (i16value == -1)
                UpdateTextBlock(txtAlarmSetupLowHumi, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupLowHumi, string.Format("{0:F1}%", (double)i16value * 0.1));

            i16value = CalAddress.mGetConverterAddrToInt16(data, 304);
            if (i16value == -1)
                UpdateTextBlock(txtAlarmSetupHighHumi, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupHighHumi, string.Format("{0:F1}%", (double)i16value * 0.1));

			// LP instability count 305: 0 shows unused, and any other value shows as a count with
			// no scaling.
			i16value = CalAddress.mGetConverterAddrToInt16(data, 305);
            if (i16value == 0)
                UpdateTextBlock(txtAlarmLP, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmLP, string.Format("{0}회", i16value));

			// Filter check interval 306 is in hours, with 0 meaning unused; btnFiltercheck_Click
			// accepts 0 to 9999.
			i16value = CalAddress.mGetConverterAddrToInt16(data, 306);
            if (i16value == 0)
                UpdateTextBlock(txtAlarmFillter, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmFillter, string.Format("{0}시간", i16value));

			// Accumulated run hours 307 to 316 are unsigned, so each counter shows 0 to 65535.
			// None of them has a setup handler in this view.
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 307);
            UpdateTextBlock(txtFan1AccumTime, string.Format("{0}{1}", ui16value, Res2Str("hours")));
            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 308);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", ui16value, Res2Str("hours")));
            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 309);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", ui16value, Res2Str("hours")));
            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 310);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", ui16value, Res2Str("hours")));
            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 311);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", ui16value, Res2Str("hours")));
            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 312);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", ui16value, Res2Str("hours")));
            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 313);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", ui16value, Res2Str("hours")));
            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 314);
            UpdateTextBlock(txtHeating5AccumTime, string.Format("{0}{1}", ui16value, Res2Str("hours")));
            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 315);
            UpdateTextBlock(txtHumiAccumTime, string.Format("{0}{1}", ui16value, Res2Str("hours")));
            ui16value = CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", ui16value, Res2Str("hours")));

			// Control sensor 319 is an index, 0 or 1, matching the two items of
			// btnControlSensor_Click.
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 319);
            switch (ui16value)
            {
                case 0x00: UpdateTextBlock(DehumidifiSensor, "STH-CR5N"); break;
                case 0x01: UpdateTextBlock(DehumidifiSensor, "AI"); break;
                default: UpdateTextBlock(DehumidifiSensor, "unknown"); break;
            }

			// In the low byte of register 320, bits 0x01, 0x02 and 0x08 mark which analog inputs
			// are in use.
			pos = CalAddress.mGetConverterAddressPos(320);
            UpdateTextBlock(txtAIUsedTemp, (data[pos + 1] & 0x01) > 0 ? "사용함" : "사용안함");
            UpdateTextBlock(txtAIUsedHumi, (data[pos + 1] & 0x02) > 0 ? "사용함" : "사용안함");
            UpdateTextBlock(txtAIUsedCurrent, (data[pos + 1] & 0x08) > 0 ? "사용함" : "사용안함");


			// Calibration offsets 324 to 326 are signed tenths, so raw -15 shows -1.5. The
			// handlers accept -20.0 to 20.0 at a scale of 10.
			i16value = CalAddress.mGetConverterAddrToInt16(data, 324);
            UpdateTextBlock(txtSensorSetupCurrentCal, string.Format("{0:F1}A", (double)i16value * 0.1));

            i16value = CalAddress.mGetConverterAddrToInt16(data, 325);
            UpdateTextBlock(txtControlSetupTempCal, string.Format("{0:F1}℃", (double)i16value * 0.1));

			i16value = CalAddress.mGetConverterAddrToInt16(data, 326);
            UpdateTextBlock(txtControlSetupHumiCal, string.Format("{0:F1}%", (double)i16value * 0.1));

			// Schedule on/off 327 is 0 or 1, the same pair btnSchedule_Use_Click offers.
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 327);
            switch (ui16value)
            {
                case 0x00: UpdateTextBlock(Schedule_Used, "사용안함"); break;
                case 0x01: UpdateTextBlock(Schedule_Used, "사용함"); break;
                default: UpdateTextBlock(Schedule_Used, "unknown"); break;
            }


			// Register 328 is a day mask with bit 0 for Sunday through bit 6 for Saturday, so raw
			// 0x22 sets Monday and Friday. The Int16 is widened to int and only bits 0 to 6 are
			// tested, so sign extension has no effect.
			int i16value2 = CalAddress.mGetConverterAddrToInt16(data, 328);
            Schedule_Use_Sunday    = (i16value2 & 0x01) > 0;
            Schedule_Use_Monday    = ((i16value2 >> 1) & 0x01) > 0;
            Schedule_Use_Tuesday   = ((i16value2 >> 2) & 0x01) > 0;
            Schedule_Use_Wednesday = ((i16value2 >> 3) & 0x01) > 0;
            Schedule_Use_Thursday  = ((i16value2 >> 4) & 0x01) > 0;
            Schedule_Use_Friday    = ((i16value2 >> 5) & 0x01) > 0;
            Schedule_Use_Saturday  = ((i16value2 >> 6) & 0x01) > 0;


            // Each start time from 329 to 335 packs the hour in the high byte and the minute in
            // the low byte: a word of 0x081E gives hour 8, minute 30. btnSchedule_Click packs the
            // dialog's choices the same way.
            Schedule_Start_Sunday_M = CalAddress.mGetConverterAddrToLowByte(data, 329);
            Schedule_Start_Sunday_H = CalAddress.mGetConverterAddrToHighByte(data, 329);
            Schedule_Start_Monday_M = CalAddress.mGetConverterAddrToLowByte(data, 330);
            Schedule_Start_Monday_H = CalAddress.mGetConverterAddrToHighByte(data, 330);
            Schedule_Start_Tuesday_M = CalAddress.mGetConverterAddrToLowByte(data, 331);
            Schedule_Start_Tuesday_H = CalAddress.mGetConverterAddrToHighByte(data, 331);
            Schedule_Start_Wednesday_M = CalAddress.mGetConverterAddrToLowByte(data, 332);
            Schedule_Start_Wednesday_H = CalAddress.mGetConverterAddrToHighByte(data, 332);
            Schedule_Start_Thursday_M = CalAddress.mGetConverterAddrToLowByte(data, 333);
            Schedule_Start_Thursday_H = CalAddress.mGetConverterAddrToHighByte(data, 333);
            Schedule_Start_Friday_M = CalAddress.mGetConverterAddrToLowByte(data, 334);
            Schedule_Start_Friday_H = CalAddress.mGetConverterAddrToHighByte(data, 334);
            Schedule_Start_Saturday_M = CalAddress.mGetConverterAddrToLowByte(data, 335);
            Schedule_Start_Saturday_H = CalAddress.mGetConverterAddrToHighByte(data, 335);

            // Finish times 336 to 342 use the same packing, hour high and minute low, with one
            // word per day starting from Sunday.
            Schedule_Finish_Sunday_M = CalAddress.mGetConverterAddrToLowByte(data, 336);
            Schedule_Finish_Sunday_H = CalAddress.mGetConverterAddrToHighByte(data, 336);
            Schedule_Finish_Monday_M = CalAddress.mGetConverterAddrToLowByte(data, 337);
            Schedule_Finish_Monday_H = CalAddress.mGetConverterAddrToHighByte(data, 337);
            Schedule_Finish_Tuesday_M = CalAddress.mGetConverterAddrToLowByte(data, 338);
            Schedule_Finish_Tuesday_H = CalAddress.mGetConverterAddrToHighByte(data, 338);
            Schedule_Finish_Wednesday_M = CalAddress.mGetConverterAddrToLowByte(data, 339);
            Schedule_Finish_Wednesday_H = CalAddress.mGetConverterAddrToHighByte(data, 339);
            Schedule_Finish_Thursday_M = CalAddress.mGetConverterAddrToLowByte(data, 340);
            Schedule_Finish_Thursday_H = CalAddress.mGetConverterAddrToHighByte(data, 340);
            Schedule_Finish_Friday_M = CalAddress.mGetConverterAddrToLowByte(data, 341);
            Schedule_Finish_Friday_H = CalAddress.mGetConverterAddrToHighByte(data, 341);
            Schedule_Finish_Saturday_M = CalAddress.mGetConverterAddrToLowByte(data, 342);
            Schedule_Finish_Saturday_H = CalAddress.mGetConverterAddrToHighByte(data, 342);

			// Register 347 holds one alarm-clear mode bit per source, and a set bit shows the
			// first label. The low byte covers eight sources.
			pos = CalAddress.mGetConverterAddressPos(347);
			UpdateTextBlock(txtAlramclearFan, (data[pos + 1] & 0x01) > 0 ? "자동" : "수동");
			UpdateTextBlock(txtAlramclearLowPress1, (data[pos + 1] & 0x02) > 0 ? "자동" : "수동");
			UpdateTextBlock(txtAlramclearComp1, (data[pos + 1] & 0x04) > 0 ? "자동" : "수동");
			UpdateTextBlock(txtAlramclearLowPress2, (data[pos + 1] & 0x08) > 0 ? "자동" : "수동");
			UpdateTextBlock(txtAlramclearComp2, (data[pos + 1] & 0x10) > 0 ? "자동" : "수동");
			UpdateTextBlock(txtAlramclearHeat, (data[pos + 1] & 0x20) > 0 ? "자동" : "수동");
			UpdateTextBlock(txtAlramclearHimid, (data[pos + 1] & 0x40) > 0 ? "자동" : "수동");
			UpdateTextBlock(txtAlramclearWl, (data[pos + 1] & 0x80) > 0 ? "자동" : "수동");
			// This is the high byte of 347: bits 0x01 and 0x02 here are word bits 0x100 and 0x200,
			// the masks of btnAlertreleasemethod9 and btnAlertreleasemethod10.
			UpdateTextBlock(txtAlramclearSequestration, (data[pos + 0] & 0x01) > 0 ? "자동" : "수동");
			UpdateTextBlock(txtAlramclearHalon, (data[pos + 0] & 0x02) > 0 ? "자동" : "수동");


            // Fan manual output 348 is a signed percent with no scaling.
            i16value = CalAddress.mGetConverterAddrToInt16(data, 348);
            UpdateTextBlock(txtFanManualOutput, string.Format("{0}%", i16value));

			// Air-blow mode 350 is 0 or 1; btnSetupAirBlowMode_Click lists the same two values.
			ui16value = CalAddress.mGetConverterAddrToUInt16(data, 350);
            switch (ui16value)
            {
                case 0x00: UpdateTextBlock(AirblowControl, "수동"); break;
                case 0x01: UpdateTextBlock(AirblowControl, "자동"); break;
                default: UpdateTextBlock(AirblowControl, "unknown"); break;
            }

			// Air-blow proportional bounds 351 and 352 are signed percent with no scaling.
			i16value = CalAddress.mGetConverterAddrToInt16(data, 351);
            UpdateTextBlock(AirblowPreLow, string.Format("{0}%", i16value));
            i16value = CalAddress.mGetConverterAddrToInt16(data, 352);
            UpdateTextBlock(AirblowPrehigh, string.Format("{0}%", i16value));


			// Animation pass. pos2 holds the output byte of 207 and stays fixed while pos is
			// reused for 208 further down. Every named animation is switched on or off on each
			// call, so an output that stops also stops its animation at the next update.
			pos = CalAddress.mGetConverterAddressPos(207);
			pos2 = pos + 1;
            // Bit 0x01, the same bit as imgOutputFan1, drives the three air-path animations
            // together.
            if ((data[pos2] & 0x01) > 0)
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

			// The evaporator runs if any of bits 0x02, 0x04, 0x08 or 0x10 is set. For a byte of
			// 0x05, the air path, the evaporator, Cycle1Pipe and the cycle-1 compressor group turn
			// on, while Cycle1SolenoidValve stays off because 0x02 is clear.
			if ((data[pos2] & 0x02) > 0 || (data[pos2] & 0x04) > 0 || (data[pos2] & 0x08) > 0 || (data[pos2] & 0x10) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Each refrigerant cycle's pipe follows its valve bit or its compressor bit: 0x02 or
            // 0x04 for cycle 1, and 0x08 or 0x10 for cycle 2.
            if ((data[pos2] & 0x02) > 0 || (data[pos2] & 0x04) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);
            if ((data[pos2] & 0x08) > 0 || (data[pos2] & 0x10) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);

            // The solenoid valve animations follow their valve bit alone.
            if ((data[pos2] & 0x02) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            if ((data[pos2] & 0x08) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);

            // A compressor bit animates that cycle's compressor, condenser and condenser fan as
            // one group.
            if ((data[pos2] & 0x04) > 0)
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

            if ((data[pos2] & 0x10) > 0)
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

            // Heater is set here from bits 0x20 and 0x40 of 207. The next block sets Heater again
            // with these bits plus three bits from 208, and that later call decides the state left
            // after UpdateUI.
            if ((data[pos2] & 0x20) > 0 || (data[pos2] & 0x40) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            // pos now points at the low byte of 208 while pos2 still points at 207's. Heater is on
            // if any of the five heater bits across the two bytes is set, so 207 = 0x00 with 208 =
            // 0x04 still turns it on.
            pos = CalAddress.mGetConverterAddressPos(208) + 1;
            if ((data[pos2] & 0x20) > 0 || (data[pos2] & 0x40) > 0 || (data[pos] & 0x01) > 0 || (data[pos] & 0x02) > 0 || (data[pos] & 0x04) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            // Bits 0x08 and 0x10 of 208, the imgOutputHM1 and imgOutputHM2 bits, drive the Stream
            // animation.
            if ((data[pos] & 0x08) > 0 || (data[pos] & 0x10) > 0)
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);
        }

		#region Button Event
        /// <summary>
        /// The setup handlers pass a title, the text currently shown, a unit, the register address,
        /// a scale, a range text and numeric bounds to base-class helpers. Scale 10.0 pairs with
        /// the 0.1 factor UpdateUI applies to the same address.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
			// Set temperature 247 is limited to -20.0 to 80.0℃, and with scale 10.0, 23.5℃
			// corresponds to raw 235.
			SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 247, 10.0, Range2Str("-20.0~80.0", "℃"), -20.0, 80.0);
        }
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
			// Cooling deviation 248 runs from 0.1 to 20.0℃ in tenths, so raw 15 is 1.5℃.
			SetupControllerValue(Res2Str("cooling_dev"), txtSetupDevCooling.Text, "℃", 248, 10.0, Range2Str("0.1~20.0", "℃"), 0.1, 20.0);
        }
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue(Res2Str("heating_dev"), txtSetupDevHeating.Text, "℃", 249, 10.0, Range2Str("0.1~20.0", "℃"), 0.1, 20.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
			// Humidity setpoint 250 is in tenths of a percent, from 0.0 to 100.0.
			SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 250, 10.0, Range2Str("0.0~100.0%", "%"), 0.0, 100.0);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue(Res2Str("humidifi_dev"), txtSetupDevHumidify.Text, "%", 251, 10.0, Range2Str("1.0~20.0", "%"), 1.0, 20.0);
        }
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDevDehumidify.Text, "%", 252, 10.0, Range2Str("0.1~20.0", "%"), 1.0, 20.0);
        }

        /// <summary>
        /// The matched-value variant adds an unused choice. true enables it, 0.0 is the raw value
        /// meaning unused, and the last argument says whether the cached word already equals it.
        /// Each handler reads controller.recent_data at its address minus 200, here index 54 for
        /// address 254.
        /// </summary>
        private void btnParamSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtParamSetupOutageRecovery.Text, Res2Str("sec"), 254, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[54] == 0));
        }

        private void btnParamSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtParamSetupStopDelay.Text, Res2Str("sec"), 255, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[55] == 0));
        }

        private void btnParamSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtParamSetupCoolingDelay.Text, Res2Str("sec"), 256, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[56] == 0));
        }

        private void btnParamSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtParamSetupHeatingDelay.Text, Res2Str("sec"), 257, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[57] == 0));
        }

        private void btnParamSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtParamSetupHumidDelay.Text, Res2Str("sec"), 258, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[58] == 0));
        }

        private void btnParamSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
			// Works the same as the neighbouring delay handlers, but passes a fixed Korean title
			// instead of a Res2Str lookup.
			SetupControllerValue_SingleMatchedValue("콤프지연", txtParamSetupCompDelay.Text, Res2Str("sec"), 259, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[59] == 0));
        }

        private void btnParamSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtParamSetupPumpDown.Text, Res2Str("sec"), 260, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[60] == 0));
        }


        /// <summary>
        /// List handlers build key-label pairs and pass the cached value for the address
        /// (recent_data index 61 for 261) and the address itself. The keys have to stay equal to
        /// the cases UpdateUI decodes for that register.
        /// </summary>
        private void btnSetupRunMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
			items.Add (0, "냉방" );
			items.Add (1, "난방" );
			items.Add (2, "가습" );
			items.Add (3, "제습" );
			items.Add (4, "항온항습" );
			SetupControllerListValue("운전 모드", controller.recent_data[61], 261, true, items);
        }

        private void btnCoolingControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
			items.Add (0, "사용안함" );
			items.Add (1, "스텝" );
			items.Add (2, "정비례" );
			items.Add (3, "역비례" );
			SetupControllerListValue("냉방제어방식", controller.recent_data[62], 262, true, items);
        }

        /// <summary>
        /// Bit handlers pass the sender, the word address, the bit mask, the value to write when
        /// the bit is set (the mask itself) and the labels for set and clear. These labels match
        /// the texts UpdateUI shows for the same bit of 263.
        /// </summary>
        private void btnCoolingSet1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 263;
            ushort mask = 0x01;
            ushort value = mask;
			SettingBitValue3(sender, addr, mask, value, "운전", "정지");
        }
        private void btnCoolingSet2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 263;
            ushort mask = 0x02;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "운전", "정지");
        }
        
        /// <summary>
        /// Bit 0x04 of 263 uses the changeover label pair instead of the unit label pair.
        /// </summary>
        private void btnCoolingSet3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 263;
            ushort mask = 0x04;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "적산", "순차");
        }

        private void btnHeatingControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "스텝");
            items.Add(2, "정비례");
            items.Add(3, "역비례");
            SetupControllerListValue("난방제어방식", controller.recent_data[64], 264, true, items);
        }

        private void btnHeatingSet1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 265;
            ushort mask = 0x01;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "운전", "정지");
        }
        private void btnHeatingSet2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 265;
            ushort mask = 0x02;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "운전", "정지");
        }
        private void btnHeatingSet3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 265;
            ushort mask = 0x04;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "운전", "정지");
        }
        private void btnHeatingSet4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 265;
            ushort mask = 0x08;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "운전", "정지");
        }
        private void btnHeatingSet5_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 265;
            ushort mask = 0x10;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "운전", "정지");
        }

        /// <summary>
        /// Bit 0x20 of 265 is the heating changeover flag and uses the same label pair as bit 0x04
        /// of the cooling register.
        /// </summary>
        private void btnHeatingSet6_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 265;
            ushort mask = 0x20;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "적산", "순차");
        }

        private void btnDeHumiControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "전극봉");
            items.Add(2, "가열식");
            items.Add(3, "정비례");
            items.Add(4, "역비례");
            SetupControllerListValue("가습제어방식", controller.recent_data[66], 266, true, items);
        }
        private void btnDeHumiSet1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 267;
            ushort mask = 0x01;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "운전", "정지");
        }
        private void btnDeHumiSet2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 267;
            ushort mask = 0x02;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "운전", "정지");
        }
        private void btnDeHumiSet3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 267;
            ushort mask = 0x04;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "적산", "순차");
        }
        private void btnDeHumiSet4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 267;
            ushort mask = 0x08;
            ushort value = mask;
            // Bit 0x08 of 267 switches between the use labels rather than controlling a unit.
            SettingBitValue3(sender, addr, mask, value, "사용함", "사용안함");
        }

        /// <summary>
        /// Electrode voltage is chosen by index 0 to 4, and the list has to stay in the order
        /// UpdateUI decodes for 268.
        /// </summary>
        private void btnOSSetupSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
			items.Add(0, "220V");
			items.Add(1, "380V");
			items.Add(2, "440V");
			items.Add(3, "460V");
			items.Add(4, "480V");
			SetupControllerListValue(Res2Str("electrode_volt"), controller.recent_data[68], 268, true, items);
        }

        /// <summary>
        /// Capacity goes through ParameterSetupControllerValue rather than SetupControllerValue, at
        /// scale 1.0 with whole-number bounds 2 to 45.
        /// </summary>
        private void btnOSSetupSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
			ParameterSetupControllerValue(Res2Str("humidifier_capacity"), Humiingelectrodvolume.Text, "㎏", 269, 1.0, Range2Str("2~45", "㎏"), 2.0, 45.0);
        }

        /// <summary>
        /// Drain count 270 accepts 7 to 15, with the localized count unit.
        /// </summary>
        private void btnOSSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
			ParameterSetupControllerValue(Res2Str("drain_count"), HumiingelectrodNumber.Text, Res2Str("count"), 270, 1.0, Range2Str("7~15", Res2Str("count")), 7.0, 15.0);
        }
        
        private void btnDehumidificationtype_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
			items.Add(0, "냉방");
			items.Add(1, "난방");
			SetupControllerListValue("제습타입", controller.recent_data[71], 271, true, items);
        }
        private void btnDeHumiedControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
			items.Add(0, "사용안함");
			items.Add(1, "스텝");
			items.Add(2, "정비례");
			items.Add(3, "역비례");
			SetupControllerListValue("제습제어방식", controller.recent_data[72], 272, true, items);
        }
        /// <summary>
        /// Stop temperature 273 uses scale 10.0 and 0.0 as the unused value, which UpdateUI shows
        /// as unused; 15.5℃ is raw 155.
        /// </summary>
        private void btnParamDehumistoptemp_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue("제습정지온도", Dehumistoptemperature.Text, "℃", 273, 10.0, Range2Str("0.1~60.0", "℃"), 0.0, 60.0, true, 0.0, Res2Str("unused"), (controller.recent_data[73] == 0));
        }

        
        /// <summary>
        /// The four analog-type handlers differ only in title, cached index (74 to 77) and address
        /// (274 to 277).
        /// </summary>
        private void btnControltypeAo1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
			items.Add(0, "사용안함");
			items.Add(1, "냉방");
			items.Add(2, "난방");
			items.Add(3, "가습");
			items.Add(4, "제습");
			items.Add(5, "송풍");
			items.Add(6, "온도");
			items.Add(7, "습도");
			SetupControllerListValue("Ao1 제어타입", controller.recent_data[74], 274, true, items);
        }
        private void btnControltypeAo2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
			items.Add(0, "사용안함");
			items.Add(1, "냉방");
			items.Add(2, "난방");
			items.Add(3, "가습");
			items.Add(4, "제습");
			items.Add(5, "송풍");
			items.Add(6, "온도");
			items.Add(7, "습도");
			SetupControllerListValue("Ao2 제어타입", controller.recent_data[75], 275, true, items);
        }
        private void btnControltypeAo3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
			items.Add(0, "사용안함");
			items.Add(1, "냉방");
			items.Add(2, "난방");
			items.Add(3, "가습");
			items.Add(4, "제습");
			items.Add(5, "송풍");
			items.Add(6, "온도");
			items.Add(7, "습도");
			SetupControllerListValue("Ao3 제어타입", controller.recent_data[76], 276, true, items);
        }
        private void btnControltypeAo4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
			items.Add(0, "사용안함");
			items.Add(1, "냉방");
			items.Add(2, "난방");
			items.Add(3, "가습");
			items.Add(4, "제습");
			items.Add(5, "송풍");
			items.Add(6, "온도");
			items.Add(7, "습도");
			SetupControllerListValue("Ao4 제어타입", controller.recent_data[77], 277, true, items);
        }

        /// <summary>
        /// Correction percent at scale 1, within -20 to 20. Raw values are whole percent, as
        /// UpdateUI shows them.
        /// </summary>
        private void btnAO1Correction_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue("AO1 보정", txtAOSetup1Correction.Text, "%", 278, 1, Range2Str("-20~20", "%"), -20.0, 20.0);
        }
        private void btnAO2Correction_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue("AO2 보정", txtAOSetup2Correction.Text, "%", 279, 1, Range2Str("-20~20", "%"), -20.0, 20.0);
        }
        private void btnAO3Correction_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue("AO3 보정", txtAOSetup3Correction.Text, "%", 280, 1, Range2Str("-20~20", "%"), -20.0, 20.0);
        }
        private void btnAO4Correction_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue("AO4 보정", txtAOSetup4Correction.Text, "%", 281, 1, Range2Str("-20~20", "%"), -20.0, 20.0);
        }
        /// <summary>
        /// The bits of register 282 pick the current range of each analog output channel.
        /// </summary>
        private void btnAOOFFSET1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 282;
            ushort mask = 0x01;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "4~20mA", "0~20mA");
        }
        private void btnAOOFFSET2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 282;
            ushort mask = 0x02;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "4~20mA", "0~20mA");
        }
        private void btnAOOFFSET3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 282;
            ushort mask = 0x04;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "4~20mA", "0~20mA");
        }
        private void btnAOOFFSET4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 282;
            ushort mask = 0x08;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "4~20mA", "0~20mA");
        }

        /// <summary>
        /// Analog temperature bounds 283 and 284 are in tenths, from -50.0 to 100.0℃.
        /// </summary>
        private void btnAnalogTemplow_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue("아날로그 온도하한", txtAoLowTemper.Text, "℃", 283, 10, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }
        private void btnAnalogTemphigh_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue("아날로그 온도상한", txtAoHighTemper.Text, "℃", 284, 10, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }
        private void btnAnalogHumilow_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue("아날로그 습도하한", txtAoLowHumid.Text, "%", 285, 10, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }
        private void btnAnalogHumihigh_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue("아날로그 습도상한", txtAoHighHumid.Text, "%", 286, 10, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        /// <summary>
        /// Contact-type bits of 287, where UpdateUI shows a set bit as N.C.
        /// </summary>
        private void btnDicontact1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            ushort mask = 0x01;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "N.C", "N.O");
        }
        private void btnDicontact2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            ushort mask = 0x02;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "N.C", "N.O");
        }
        private void btnDicontact3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            ushort mask = 0x04;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "N.C", "N.O");
        }
        private void btnDicontact4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            ushort mask = 0x08;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "N.C", "N.O");
        }
        private void btnDicontact5_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            ushort mask = 0x10;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "N.C", "N.O");
        }
        private void btnDicontact6_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            ushort mask = 0x20;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "N.C", "N.O");
        }
        private void btnDicontact7_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            ushort mask = 0x40;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "N.C", "N.O");
        }
        private void btnDicontact8_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            ushort mask = 0x80;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "N.C", "N.O");
        }
        /// <summary>
        /// From mask 0x100 on, the bit lives in the high byte of 287, which UpdateUI reads at pos +
        /// 0.
        /// </summary>
        private void btnDicontact9_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            ushort mask = 0x100;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "N.C", "N.O");
        }
        private void btnDicontact10_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            ushort mask = 0x200;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "N.C", "N.O");
        }
        private void btnDicontact11_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            ushort mask = 0x400;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "N.C", "N.O");
        }
        private void btnDicontact12_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            ushort mask = 0x800;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "N.C", "N.O");
        }
        private void btnDicontact13_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            ushort mask = 0x1000;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "N.C", "N.O");
        }
        


        /// <summary>
        /// Detection-time handlers allow 0 to 600 seconds and treat 0 as unused, the value UpdateUI
        /// shows as unused. Each one reads recent_data at its address minus 200, for example 88 for
        /// 288.
        /// </summary>
        private void btnDetectiontime1_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue("송풍기", txtISTSetupAirblower1.Text, "초", 288, 1.0, Range2Str("0~600", "초"), 0.0, 600.0, true, 0.0, Res2Str("unused"), (controller.recent_data[88] == 0));
        }
        private void btnDetectiontime2_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue("저압1", txtISTLowpress1.Text, "초", 289, 1.0, Range2Str("0~600", "초"), 0.0, 600.0, true, 0.0, Res2Str("unused"), (controller.recent_data[89] == 0));
        }

        private void btnDetectiontime3_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue("콤프1", txtISTSetupComp1.Text, "초", 290, 1.0, Range2Str("0~600", "초"), 0.0, 600.0, true, 0.0, Res2Str("unused"), (controller.recent_data[90] == 0));
        }
        private void btnDetectiontime4_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue("저압2", txtISTLowpress2.Text, "초", 291, 1.0, Range2Str("0~600", "초"), 0.0, 600.0, true, 0.0, Res2Str("unused"), (controller.recent_data[91] == 0));
        }
        private void btnDetectiontime5_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue("콤프2", txtISTSetupComp2.Text, "초", 292, 1.0, Range2Str("0~600", "초"), 0.0, 600.0, true, 0.0, Res2Str("unused"), (controller.recent_data[92] == 0));
        }
        private void btnDetectiontime6_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue("난방", txtISTSetupHeater.Text, "초", 293, 1.0, Range2Str("0~600", "초"), 0.0, 600.0, true, 0.0, Res2Str("unused"), (controller.recent_data[93] == 0));
        }
        private void btnDetectiontime7_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue("가습", txtISTSetupHumid.Text, "초", 294, 1.0, Range2Str("0~600", "초"), 0.0, 600.0, true, 0.0, Res2Str("unused"), (controller.recent_data[94] == 0));
        }
        private void btnDetectiontime8_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue("누수", txtISTSetupWaterLeakage.Text, "초", 295, 1.0, Range2Str("0~600", "초"), 0.0, 600.0, true, 0.0, Res2Str("unused"), (controller.recent_data[95] == 0));
        }
        private void btnDetectiontime9_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue("차압", txtISTSetupFilterDP.Text, "초", 296, 1.0, Range2Str("0~600", "초"), 0.0, 600.0, true, 0.0, Res2Str("unused"), (controller.recent_data[96] == 0));
        }
        private void btnDetectiontime10_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue("하론", txtISTSetupHalon.Text, "초", 297, 1.0, Range2Str("0~600", "초"), 0.0, 600.0, true, 0.0, Res2Str("unused"), (controller.recent_data[97] == 0));
        }
        private void btnDetectiontime11_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue("리모트정지", txtISTSetupRemoteStop.Text, "초", 298, 1.0, Range2Str("0~600", "초"), 0.0, 600.0, true, 0.0, Res2Str("unused"), (controller.recent_data[98] == 0));
        }
		/// <summary>
		/// The water level inputs 299 and 300 follow the same pattern as the other detection times.
		/// </summary>
		private void btnDetectiontime12_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue("수위1", txtISTSetupwaterlevel1.Text, "초", 299, 1.0, Range2Str("0~600", "초"), 0.0, 600.0, true, 0.0, Res2Str("unused"), (controller.recent_data[99] == 0));
        }
		private void btnDetectiontime13_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue("수위2", txtISTSetupwaterlevel2.Text, "초", 300, 1.0, Range2Str("0~600", "초"), 0.0, 600.0, true, 0.0, Res2Str("unused"), (controller.recent_data[100] == 0));
        }

		private void btnAlarmSetupLowTemp_Click(object sender, RoutedEventArgs e)
		{
			string rangeDesc = Range2Str ("-40.0~80.0", "℃");
			// The match value -401 is sent as is, the same marker UpdateUI shows as
			// unused. The cached comparison uses that raw -401 as well.
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtAlarmSetupLowTemp.Text, "℃", 301, 10, rangeDesc, -40.0, 80.0, true, -401, Res2Str("unused"), (controller.recent_data[101] == -401));
		}

		/// <summary>
		/// The high temperature alarm uses the same -401 marker and range as the low one, at
		/// address 302.
		/// </summary>
		private void btnAlarmSetupHighTemp_Click(object sender, RoutedEventArgs e)
		{
			string rangeDesc = Range2Str("-40.0~80.0", "℃");
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtAlarmSetupHighTemp.Text, "℃", 302, 10, rangeDesc, -40.0, 80.0, true, -401, Res2Str("unused"), (controller.recent_data[102] == -401));
		}

		private void btnAlarmSetupLowHumi_Click(object sender, RoutedEventArgs e)
		{
			string rangeDesc = Range2Str("0.0~100.0", "%");
			// The match value -1 is sent as is, which UpdateUI treats as unused for humidity alarms.
			SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtAlarmSetupLowHumi.Text, "%", 303, 10, rangeDesc, 0.0, 100.0, true, -1, Res2Str("unused"), (controller.recent_data[103] == -1));
		}

		/// <summary>
		/// The high humidity alarm at address 304 uses the same -1 unused marker as 303.
		/// </summary>
		private void btnAlarmSetupHighHumi_Click(object sender, RoutedEventArgs e)
		{
			string rangeDesc = Range2Str("0.0~100.0", "%");
			SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtAlarmSetupHighHumi.Text, "%", 304, 10, rangeDesc, 0.0, 100.0, true, -1, Res2Str("unused"), (controller.recent_data[104] == -1));
		}


        /// <summary>
        /// LP instability count 305 runs from 0 to 10, with 0 as unused.
        /// </summary>
        private void btnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
			string rangeDesc = Range2Str("0~10", "회");
			SetupControllerValue_SingleMatchedValue("LP불안정경보", txtAlarmLP.Text, "회", 305, 1, rangeDesc, 0.0, 10.0, true, 0.0, Res2Str("unused"), (controller.recent_data[105] == 0));
        }
        /// <summary>
        /// Filter check interval 306 runs from 0 to 9999 hours, with 0 as unused.
        /// </summary>
        private void btnFiltercheck_Click(object sender, RoutedEventArgs e)
        {
			string rangeDesc = Range2Str("0~9999", "시간");
			SetupControllerValue_SingleMatchedValue("필터점검경보", txtAlarmFillter.Text, "시간", 306, 1, rangeDesc, 0.0, 9999.0, true, 0.0, Res2Str("unused"), (controller.recent_data[106] == 0));
        }
        /// <summary>
        /// Control sensor 319 is chosen by index, and its cached value is recent_data[119].
        /// </summary>
        private void btnControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "STH-CR5N");
            items.Add(1, "AI");
            SetupControllerListValue("제어센서", controller.recent_data[119], 319, true, items);
        }

        /// <summary>
        /// Current calibration 324 is in tenths of an ampere, from -20.0 to 20.0A.
        /// </summary>
        private void btnAi4Correction_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue("전류 보정", txtSensorSetupCurrentCal.Text, "A", 324, 10, Range2Str("-20.0~20.0", "A"), -20.0, 20.0);
        }

        private void btnCtrlTempCorrection_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue("제어온도보정", txtControlSetupTempCal.Text, "℃", 325, 10, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        private void btnCtrlHumiCorrection_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue("제어습도보정", txtControlSetupHumiCal.Text, "%", 326, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        /// <summary>
        /// Alarm-clear mode bits of 347, where a set bit is shown with the first label.
        /// </summary>
        private void btnAlertreleasemethod_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 347;
            ushort mask = 0x01;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "자동", "수동");
        }
        private void btnAlertreleasemethod2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 347;
            ushort mask = 0x02;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "자동", "수동");
        }

        private void btnAlertreleasemethod3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 347;
            ushort mask = 0x04;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "자동", "수동");
        }
        private void btnAlertreleasemethod4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 347;
            ushort mask = 0x08;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "자동", "수동");
        }
        private void btnAlertreleasemethod5_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 347;
            ushort mask = 0x10;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "자동", "수동");
        }
        private void btnAlertreleasemethod6_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 347;
            ushort mask = 0x20;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "자동", "수동");
        }
        private void btnAlertreleasemethod7_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 347;
            ushort mask = 0x40;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "자동", "수동");
        }
        private void btnAlertreleasemethod8_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 347;
            ushort mask = 0x80;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "자동", "수동");
        }
        /// <summary>
        /// Masks 0x100 and 0x200 land in the high byte of 347.
        /// </summary>
        private void btnAlertreleasemethod9_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 347;
            ushort mask = 0x100;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "자동", "수동");
        }
        private void btnAlertreleasemethod10_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 347;
            ushort mask = 0x200;
            ushort value = mask;
            SettingBitValue3(sender, addr, mask, value, "자동", "수동");
        }
        


        /// <summary>
        /// Fan manual output 348 in whole percent, from 0 to 100.
        /// </summary>
        private void btnFanManualoutput_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue("팬비례 수동출력", txtFanManualOutput.Text, "%", 348, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        /// <summary>
        /// Air-blow mode 350 with localized labels for the values 0 and 1.
        /// </summary>
        private void btnSetupAirBlowMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("manual"));
			items.Add(1, Res2Str("auto"));
			SetupControllerListValue(Res2Str("air_blow_mode"), controller.recent_data[150], 350, true, items);
        }

        /// <summary>
        /// Air-blow lower bound 351, where 0 to 100 percent is accepted; 352 has the same range.
        /// </summary>
        private void btnSetupAirBlowerLow_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue("송풍비례하한", AirblowPreLow.Text, "%", 351, 1.0, Range2Str("0~100%", "%"), 0.0, 100.0);
        }

        private void btnSetupAirBlowerHigh_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue("송풍비례상한", AirblowPrehigh.Text, "%", 352, 1.0, Range2Str("0~100%", "%"), 0.0, 100.0);
        }

        /// <summary>
        /// Schedule enable 327, offered as a two-item list.
        /// </summary>
        private void btnSchedule_Use_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue("스케줄사용모드", controller.recent_data[127], 327, true, items);
        }
        /// <summary>
        /// Opens the schedule dialog seeded from the properties UpdateUI last decoded. On
        /// confirmation it writes all fourteen time words and then the day mask back to the
        /// controller.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForIXLETROMushroom schedulewnd = new ScheduleWndForIXLETROMushroom();
            // Checkboxes are only ever set to checked here, never to unchecked. The hour and
            // minute combos take the decoded values as indexes, so index n has to stand for hour
            // or minute n.
            if (Schedule_Use_Sunday) schedulewnd.chkSundayUse.IsChecked = true;
            schedulewnd.cmbSundayStartHour.SelectedIndex = Schedule_Start_Sunday_H;
            schedulewnd.cmbSundayStartMinute.SelectedIndex = Schedule_Start_Sunday_M;
            schedulewnd.cmbSundayEndHour.SelectedIndex = Schedule_Finish_Sunday_H;
            schedulewnd.cmbSundayEndMinute.SelectedIndex = Schedule_Finish_Sunday_M;

            if (Schedule_Use_Monday) schedulewnd.chkMondayUse.IsChecked = true;
            schedulewnd.cmbMondayStartHour.SelectedIndex = Schedule_Start_Monday_H;
            schedulewnd.cmbMondayStartMinute.SelectedIndex = Schedule_Start_Monday_M;
            schedulewnd.cmbMondayEndHour.SelectedIndex = Schedule_Finish_Monday_H;
            schedulewnd.cmbMondayEndMinute.SelectedIndex = Schedule_Finish_Monday_M;

            if (Schedule_Use_Tuesday) schedulewnd.chkTuesdayUse.IsChecked = true;
            schedulewnd.cmbTuesdayStartHour.SelectedIndex = Schedule_Start_Tuesday_H;
            schedulewnd.cmbTuesdayStartMinute.SelectedIndex = Schedule_Start_Tuesday_M;
            schedulewnd.cmbTuesdayEndHour.SelectedIndex = Schedule_Finish_Tuesday_H;
            schedulewnd.cmbTuesdayEndMinute.SelectedIndex = Schedule_Finish_Tuesday_M;

            if (Schedule_Use_Wednesday) schedulewnd.chkWednsdayUse.IsChecked = true;
            schedulewnd.cmbWednsdayStartHour.SelectedIndex = Schedule_Start_Wednesday_H;
            schedulewnd.cmbWednsdayStartMinute.SelectedIndex = Schedule_Start_Wednesday_M;
            schedulewnd.cmbWednsdayEndHour.SelectedIndex = Schedule_Finish_Wednesday_H;
            schedulewnd.cmbWednsdayEndMinute.SelectedIndex = Schedule_Finish_Wednesday_M;

            if (Schedule_Use_Thursday) schedulewnd.chkThursdayUse.IsChecked = true;
            schedulewnd.cmbThursdayStartHour.SelectedIndex = Schedule_Start_Thursday_H;
            schedulewnd.cmbThursdayStartMinute.SelectedIndex = Schedule_Start_Thursday_M;
            schedulewnd.cmbThursdayEndHour.SelectedIndex = Schedule_Finish_Thursday_H;
            schedulewnd.cmbThursdayEndMinute.SelectedIndex = Schedule_Finish_Thursday_M;

            if (Schedule_Use_Friday) schedulewnd.chkFridayUse.IsChecked = true;
            schedulewnd.cmbFridayStartHour.SelectedIndex = Schedule_Start_Friday_H;
            schedulewnd.cmbFridayStartMinute.SelectedIndex = Schedule_Start_Friday_M;
            schedulewnd.cmbFridayEndHour.SelectedIndex = Schedule_Finish_Friday_H;
            schedulewnd.cmbFridayEndMinute.SelectedIndex = Schedule_Finish_Friday_M;

            if (Schedule_Use_Saturday) schedulewnd.chkSaturdayUse.IsChecked = true;
            schedulewnd.cmbSaturdayStartHour.SelectedIndex = Schedule_Start_Saturday_H;
            schedulewnd.cmbSaturdayStartMinute.SelectedIndex = Schedule_Start_Saturday_M;
            schedulewnd.cmbSaturdayEndHour.SelectedIndex = Schedule_Finish_Saturday_H;
            schedulewnd.cmbSaturdayEndMinute.SelectedIndex = Schedule_Finish_Saturday_M;
            // ShowDialog returns a nullable bool, and only a true result writes anything, so
            // cancelling sends nothing.
            if ((bool)schedulewnd.ShowDialog())
            {
                // data is reused for every write, and addr is a two-byte scratch buffer for
                // packing one word.
                ushort data;
                byte[] addr = new byte[2];

                data = 0;
                // Packs the hour into addr[1] and the minute into addr[0]. BitConverter reads in
                // host byte order, so on a little-endian machine hour 8 and minute 30 become
                // 0x081E, the layout UpdateUI decodes with its high-byte and low-byte helpers.
                addr[1] = (byte)schedulewnd.cmbSundayStartHour.SelectedIndex;
                addr[0] = (byte)schedulewnd.cmbSundayStartMinute.SelectedIndex;
                data = BitConverter.ToUInt16(addr, 0);
                SetValueForController(329, data);

                addr[1] = (byte)schedulewnd.cmbMondayStartHour.SelectedIndex;
                addr[0] = (byte)schedulewnd.cmbMondayStartMinute.SelectedIndex;
                data = BitConverter.ToUInt16(addr, 0);
                SetValueForController(330, data);

                addr[1] = (byte)schedulewnd.cmbTuesdayStartHour.SelectedIndex;
                addr[0] = (byte)schedulewnd.cmbTuesdayStartMinute.SelectedIndex;
                data = BitConverter.ToUInt16(addr, 0);
                SetValueForController(331, data);

                addr[1] = (byte)schedulewnd.cmbWednsdayStartHour.SelectedIndex;
                addr[0] = (byte)schedulewnd.cmbWednsdayStartMinute.SelectedIndex;
                data = BitConverter.ToUInt16(addr, 0);
                SetValueForController(332, data);

                addr[1] = (byte)schedulewnd.cmbThursdayStartHour.SelectedIndex;
                addr[0] = (byte)schedulewnd.cmbThursdayStartMinute.SelectedIndex;
                data = BitConverter.ToUInt16(addr, 0);
                SetValueForController(333, data);

                addr[1] = (byte)schedulewnd.cmbFridayStartHour.SelectedIndex;
                addr[0] = (byte)schedulewnd.cmbFridayStartMinute.SelectedIndex;
                data = BitConverter.ToUInt16(addr, 0);
                SetValueForController(334, data);

                addr[1] = (byte)schedulewnd.cmbSaturdayStartHour.SelectedIndex;
                addr[0] = (byte)schedulewnd.cmbSaturdayStartMinute.SelectedIndex;
                data = BitConverter.ToUInt16(addr, 0);
                SetValueForController(335, data);

                // Finish times go to 336 to 342, in the same Sunday-first order as the start
                // times.
                addr[1] = (byte)schedulewnd.cmbSundayEndHour.SelectedIndex;
                addr[0] = (byte)schedulewnd.cmbSundayEndMinute.SelectedIndex;
                data = BitConverter.ToUInt16(addr, 0);
                SetValueForController(336, data);

                addr[1] = (byte)schedulewnd.cmbMondayEndHour.SelectedIndex;
                addr[0] = (byte)schedulewnd.cmbMondayEndMinute.SelectedIndex;
                data = BitConverter.ToUInt16(addr, 0);
                SetValueForController(337, data);

                addr[1] = (byte)schedulewnd.cmbTuesdayEndHour.SelectedIndex;
                addr[0] = (byte)schedulewnd.cmbTuesdayEndMinute.SelectedIndex;
                data = BitConverter.ToUInt16(addr, 0);
                SetValueForController(338, data);

                addr[1] = (byte)schedulewnd.cmbWednsdayEndHour.SelectedIndex;
                addr[0] = (byte)schedulewnd.cmbWednsdayEndMinute.SelectedIndex;
                data = BitConverter.ToUInt16(addr, 0);
                SetValueForController(339, data);

                addr[1] = (byte)schedulewnd.cmbThursdayEndHour.SelectedIndex;
                addr[0] = (byte)schedulewnd.cmbThursdayEndMinute.SelectedIndex;
                data = BitConverter.ToUInt16(addr, 0);
                SetValueForController(340, data);

                addr[1] = (byte)schedulewnd.cmbFridayEndHour.SelectedIndex;
                addr[0] = (byte)schedulewnd.cmbFridayEndMinute.SelectedIndex;
                data = BitConverter.ToUInt16(addr, 0);
                SetValueForController(341, data);

                addr[1] = (byte)schedulewnd.cmbSaturdayEndHour.SelectedIndex;
                addr[0] = (byte)schedulewnd.cmbSaturdayEndMinute.SelectedIndex;
                data = BitConverter.ToUInt16(addr, 0);
                SetValueForController(342, data);

                // The day mask is rebuilt from zero, from Sunday 0x01 up to Saturday 0x40, so
                // Monday plus Friday gives 0x22.
                data = 0;
                if ((bool)schedulewnd.chkSundayUse.IsChecked) data |= 0x01;
                if ((bool)schedulewnd.chkMondayUse.IsChecked) data |= 0x02;
                if ((bool)schedulewnd.chkTuesdayUse.IsChecked) data |= 0x04;
                if ((bool)schedulewnd.chkWednsdayUse.IsChecked) data |= 0x08;
                if ((bool)schedulewnd.chkThursdayUse.IsChecked) data |= 0x10;
                if ((bool)schedulewnd.chkFridayUse.IsChecked) data |= 0x20;
                if ((bool)schedulewnd.chkSaturdayUse.IsChecked) data |= 0x40;
                // The mask is the last write and the only one given a change message. The
                // confirmation box appears after all fifteen writes have been issued.
                SetValueForController(328, data, Res2Str("changed_schedule"));
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Power toggle on the image. Without a controller it shows an error and returns, because
        /// the next line reads controller.recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes register 244, its cached word (index 44) and bit 0x01, the same bit UpdateUI
            // uses for the power image.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }
        #endregion

        /// <summary>
        /// Maps .NET DayOfWeek to the controller's 1-based weekday numbering, the inverse of
        /// GetDayOfWeek.
        /// </summary>
        private ushort DayOfWeekToU16(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday: return 1;
                case DayOfWeek.Monday: return 2;
                case DayOfWeek.Tuesday: return 3;
                case DayOfWeek.Wednesday: return 4;
                case DayOfWeek.Thursday: return 5;
                case DayOfWeek.Friday: return 6;
                case DayOfWeek.Saturday: return 7;
                // Only an out-of-range enum value reaches this case, and it is treated as Sunday.
                default: return 1;
            }
        }

        /// <summary>
        /// UI를 초기화 시켜야 하는 경우 사용합니다.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops the animations first, then queues the four border styles back to off. Because
            // SetHVACState queues, those styles change only after this method returns.
            RunAnimation(ani, false);

            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            // Value and mask are both 0, so no power bit is set.
            SetImagePowerButton(imgPower, 0x00, 0x00);

			// Text fields are blanked rather than set to a default such as 0 or unused, so an
			// empty field means no data has arrived.
			UpdateTextBlock(txtSetupTemper, "");
			UpdateTextBlock(txtSetupHumid, "");
			UpdateTextBlock(txtSetupDevCooling, "");
			UpdateTextBlock(txtSetupDevHeating, "");
			UpdateTextBlock(txtSetupDevHumidify, "");
			UpdateTextBlock(txtSetupDevDehumidify, "");

			UpdateTextBlock(txtParamSetupOutageRecovery, "");
			UpdateTextBlock(txtParamSetupStopDelay, "");
			UpdateTextBlock(txtParamSetupCoolingDelay, "");
			UpdateTextBlock(txtParamSetupHeatingDelay, "");
			UpdateTextBlock(txtParamSetupHumidDelay, "");
			UpdateTextBlock(txtParamSetupPumpDown, "");
			

			UpdateTextBlock(txtOSSetupControlMode, "");
			UpdateTextBlock(txtAOSetup1Correction, "");
			UpdateTextBlock(txtAOSetup2Correction, "");
			UpdateTextBlock(txtAOSetup3Correction, "");
			UpdateTextBlock(txtAOSetup4Correction, "");

			UpdateTextBlock(txtISTSetupAirblower1, "");
			UpdateTextBlock(txtISTSetupComp1, "");
			UpdateTextBlock(txtISTSetupComp2, "");
			UpdateTextBlock(txtISTSetupHeater, "");
			UpdateTextBlock(txtISTSetupHumid, "");
			UpdateTextBlock(txtISTSetupWaterLeakage, "");
			UpdateTextBlock(txtISTSetupFilterDP, "");
			UpdateTextBlock(txtISTSetupHalon, "");
			UpdateTextBlock(txtISTSetupRemoteStop, "");
			UpdateTextBlock(txtISTSetupwaterlevel1, "");
			UpdateTextBlock(txtISTSetupwaterlevel2, "");

			UpdateTextBlock(txtAlarmSetupLowTemp, "");
			UpdateTextBlock(txtAlarmSetupHighTemp, "");
			UpdateTextBlock(txtAlarmSetupLowHumi, "");
			UpdateTextBlock(txtAlarmSetupHighHumi, "");

            // Output LEDs get a value of 0 with their real masks, so every bit tests clear.
            SetLEDForSystem(0x00, 0x01, imgOutputFan1);
            SetLEDForSystem(0x00, 0x02, imgOutputSV1);
            SetLEDForSystem(0x00, 0x04, imgOutputComp1);
            SetLEDForSystem(0x00, 0x08, imgOutputSV2);
            SetLEDForSystem(0x00, 0x10, imgOutputComp2);
            SetLEDForSystem(0x00, 0x20, imgOutputHH1);
            SetLEDForSystem(0x00, 0x40, imgOutputHH2);
            SetLEDForSystem(0x00, 0x80, imgOutputAlarm);

            SetLEDForSystem(0x00, 0x01, imgOutputHH3);
            SetLEDForSystem(0x00, 0x02, imgOutputHH4);
            SetLEDForSystem(0x00, 0x04, imgOutputHH5);
            SetLEDForSystem(0x00, 0x08, imgOutputHM1);
            SetLEDForSystem(0x00, 0x10, imgOutputHM2);
            SetLEDForSystem(0x00, 0x20, imgOutputWaterSupply);
            SetLEDForSystem(0x00, 0x40, imgOutputWaterDrain);

            // Warning LEDs get mask 0 as well as value 0, so no bit can test as set.
            SetLEDForWarning(0x00, 0x00, imgWarnTempSensor);
            SetLEDForWarning(0x00, 0x00, imgWarnHumiSensor);
            SetLEDForWarning(0x00, 0x00, imgWarnCurrent);
            SetLEDForWarning(0x00, 0x00, imgWarnFan1);
            SetLEDForWarning(0x00, 0x00, imgWarnLowPress);
            SetLEDForWarning(0x00, 0x00, imgWarnComp1);
            SetLEDForWarning(0x00, 0x00, imgWarnLowPress2);
            SetLEDForWarning(0x00, 0x00, imgWarnComp2);
            SetLEDForWarning(0x00, 0x00, imgWarnHeater);
            SetLEDForWarning(0x00, 0x00, imgWarnHumidifierOvercurrent);
            SetLEDForWarning(0x00, 0x00, imgWarnWL);
            SetLEDForWarning(0x00, 0x00, imgWarnDisPress);
            SetLEDForWarning(0x00, 0x00, imgWarnHarol);
            SetLEDForWarning(0x00, 0x00, imgWarnLowTemp);
            SetLEDForWarning(0x00, 0x00, imgWarnHighTemp);

            SetLEDForWarning(0x00, 0x00, imgWarnLowHumi);
            SetLEDForWarning(0x00, 0x00, imgWarnHighHumi);
            SetLEDForWarning(0x00, 0x00, imgWarnlowpressinstability1);
            SetLEDForWarning(0x00, 0x00, imgWarnlowpressinstability2);
            SetLEDForWarning(0x00, 0x00, imgWarnFilter);
            SetLEDForWarning(0x00, 0x00, imgWarnCtrlTemp);
            SetLEDForWarning(0x00, 0x00, imgWarnCtrlHumi);
            SetLEDForWarning(0x00, 0x00, imgWarnwaterlevel);
            SetLEDForWarning(0x00, 0x00, imgWarnlackwater);
            SetLEDForWarning(0x00, 0x00, imgWarnwatersupply);
            SetLEDForWarning(0x00, 0x00, imgWarnDrainagewater);
            SetLEDForWarning(0x00, 0x00, imgWarnovercurrent);
			
			UpdateTextBlock(txtAO1, "");
			UpdateTextBlock(txtAO2, "");
			UpdateTextBlock(txtAO3, "");
			UpdateTextBlock(txtAO4, "");
			UpdateTextBlock(txtFan1AccumTime, "");
			UpdateTextBlock(txtComp1AccumTime, "");
			UpdateTextBlock(txtComp2AccumTime, "");
			UpdateTextBlock(txtHeating1AccumTime, "");
			UpdateTextBlock(txtHeating2AccumTime, "");
			UpdateTextBlock(txtHeating3AccumTime, "");
			UpdateTextBlock(txtHeating4AccumTime, "");
			UpdateTextBlock(txtHumiAccumTime, "");
			UpdateTextBlock(txtCPFan, "");
			UpdateTextBlock(txtCPLowPress1, "");
			UpdateTextBlock(txtCPComp1, "");
			UpdateTextBlock(txtCPComp2, "");
			UpdateTextBlock(txtCPLowPress2, "");
			UpdateTextBlock(txtCPHeat, "");
			UpdateTextBlock(txtCPHimid, "");
			UpdateTextBlock(txtCPWl, "");
			UpdateTextBlock(txtCPSequestration, "");
			UpdateTextBlock(txtCPHalon, "");
			UpdateTextBlock(txtCPRemote, "");
			UpdateTextBlock(txtCPWaterlev1, "");
			UpdateTextBlock(txtCPWaterlev2, "");
            UpdateTextBlock(curcurrent, "");
            UpdateTextBlock(ControlTemper, "");
            UpdateTextBlock(ControlHumid, "");
            UpdateTextBlock(ProCoolingoutput, "");
            UpdateTextBlock(ProHeatingoutput, "");
            UpdateTextBlock(ProHumioutput, "");
            UpdateTextBlock(ProDeHumioutput, "");
            UpdateTextBlock(ProAirBlow, "");
			

			UpdateTextBlock(txtParamSetupCompDelay, "");	
			
			UpdateTextBlock(txtOSSetupControlMode, "");
			
			UpdateTextBlock(txtSetupCoolingControl, "");
			UpdateTextBlock(CoolOperationUnit1, "");
			UpdateTextBlock(CoolOperationUnit2, "");
			UpdateTextBlock(CoolInterchangemethod, "");
			
			UpdateTextBlock(txtSetupHeatingControl, "");
			UpdateTextBlock(HeatOperationUnit1, "");
			UpdateTextBlock(HeatOperationUnit2, "");
			UpdateTextBlock(HeatOperationUnit3, "");
			UpdateTextBlock(HeatOperationUnit4, "");
			UpdateTextBlock(HeatOperationUnit5, "");
			UpdateTextBlock(HeatInterchangemethod, "");
			
			UpdateTextBlock(txtSetupDeHumingControl, "");
			UpdateTextBlock(DeHumiOperationUnit1, "");
			UpdateTextBlock(DeHumiOperationUnit2, "");
			UpdateTextBlock(DeHumiInterchangemethod, "");
			UpdateTextBlock(DeHumiCoolingDeHumi, "");
			UpdateTextBlock(Humiingelectroderod, "");
			UpdateTextBlock(Humiingelectrodvolume, "");
			UpdateTextBlock(HumiingelectrodNumber, "");
			
			UpdateTextBlock(Dehumidificationtype, "");
			UpdateTextBlock(DehumidificationtypeControl, "");
			UpdateTextBlock(Dehumistoptemperature, "");
			
			UpdateTextBlock(AO1typeControl, "");
			UpdateTextBlock(AO2typeControl, "");
			UpdateTextBlock(AO3typeControl, "");
			UpdateTextBlock(AO4typeControl, "");
			
			UpdateTextBlock(AOofsetCH1, "");
			UpdateTextBlock(AOofsetCH2, "");
			UpdateTextBlock(AOofsetCH3, "");
			UpdateTextBlock(AOofsetCH4, "");
			
			UpdateTextBlock(txtAoLowTemper, "");
			UpdateTextBlock(txtAoHighTemper, "");
			UpdateTextBlock(txtAoLowHumid, "");
			UpdateTextBlock(txtAoHighHumid, "");

			UpdateTextBlock(txtAlarmLP, "");
			UpdateTextBlock(txtAlarmFillter, "");
			

			UpdateTextBlock(DehumidifiSensor, "");
			UpdateTextBlock(txtAIUsedTemp, "");
			UpdateTextBlock(txtAIUsedHumi, "");
			UpdateTextBlock(txtAIUsedCurrent, "");
			UpdateTextBlock(txtSensorSetupCurrentCal, "");
			UpdateTextBlock(txtControlSetupTempCal, "");
			UpdateTextBlock(txtControlSetupHumiCal, "");
			UpdateTextBlock(Schedule_Used, "");
			
			
			UpdateTextBlock(txtAlramclearFan, "");
			UpdateTextBlock(txtAlramclearLowPress1, "");
			UpdateTextBlock(txtAlramclearComp1, "");
			UpdateTextBlock(txtAlramclearLowPress2, "");
			UpdateTextBlock(txtAlramclearComp2, "");
			UpdateTextBlock(txtAlramclearHeat, "");
			UpdateTextBlock(txtAlramclearHimid, "");
			UpdateTextBlock(txtAlramclearWl, "");
			UpdateTextBlock(txtAlramclearSequestration, "");
			UpdateTextBlock(txtAlramclearHalon, "");
			UpdateTextBlock(txtFanManualOutput, "");
			
			UpdateTextBlock(AirblowControl, "");
			UpdateTextBlock(AirblowPreLow, "");
			UpdateTextBlock(AirblowPrehigh, "");

            // Clearing the schedule properties means btnSchedule_Click seeds no day flags and only
            // zero hour and minute indexes until UpdateUI decodes the next snapshot.
            Schedule_Use = false;
            Schedule_Use_Sunday = false; 
            Schedule_Use_Monday = false; 
            Schedule_Use_Tuesday = false; 
            Schedule_Use_Wednesday = false; 
            Schedule_Use_Thursday = false; 
            Schedule_Use_Friday = false; 
            Schedule_Use_Saturday = false;
            
            Schedule_Start_Sunday_H = 0;
            Schedule_Start_Sunday_M = 0;
            Schedule_Start_Monday_H = 0;
            Schedule_Start_Monday_M = 0;
            Schedule_Start_Tuesday_H = 0;
            Schedule_Start_Tuesday_M = 0;
            Schedule_Start_Wednesday_H = 0;
            Schedule_Start_Wednesday_M = 0;
            Schedule_Start_Thursday_H = 0;
            Schedule_Start_Thursday_M = 0;
            Schedule_Start_Friday_H = 0;
            Schedule_Start_Friday_M = 0;
            Schedule_Start_Saturday_H = 0;
            Schedule_Start_Saturday_M = 0;
  
            Schedule_Finish_Sunday_H = 0;
            Schedule_Finish_Sunday_M = 0;
            Schedule_Finish_Monday_H = 0;
            Schedule_Finish_Monday_M = 0;
            Schedule_Finish_Tuesday_H = 0;
            Schedule_Finish_Tuesday_M = 0;
            Schedule_Finish_Wednesday_H = 0;
            Schedule_Finish_Wednesday_M = 0;
            Schedule_Finish_Thursday_H = 0;
            Schedule_Finish_Thursday_M = 0;
            Schedule_Finish_Friday_H = 0;
            Schedule_Finish_Friday_M = 0;
            Schedule_Finish_Saturday_H = 0;
            Schedule_Finish_Saturday_M = 0;
        }       


        #region Schedute 2016-09-11
        /// <summary>
        /// Day flags from register 328, bit 0 Sunday to bit 6 Saturday, decoded by UpdateUI and
        /// read by btnSchedule_Click.
        /// </summary>
        public bool Schedule_Use { get; set; }
        public bool Schedule_Use_Sunday { get; set; }
        public bool Schedule_Use_Monday { get; set; }
        public bool Schedule_Use_Tuesday { get; set; }
        public bool Schedule_Use_Wednesday { get; set; }
        public bool Schedule_Use_Thursday { get; set; }
        public bool Schedule_Use_Friday { get; set; }
        public bool Schedule_Use_Saturday { get; set; }

        /// <summary>
        /// Start time per day, with the hour from the high byte and the minute from the low byte of
        /// 329 to 335. The schedule dialog uses them as combo indexes.
        /// </summary>
        public int Schedule_Start_Sunday_H { get; set; }
        public int Schedule_Start_Sunday_M { get; set; }
        public int Schedule_Start_Monday_H { get; set; }
        public int Schedule_Start_Monday_M { get; set; }
        public int Schedule_Start_Tuesday_H { get; set; }
        public int Schedule_Start_Tuesday_M { get; set; }
        public int Schedule_Start_Wednesday_H { get; set; }
        public int Schedule_Start_Wednesday_M { get; set; }
        public int Schedule_Start_Thursday_H { get; set; }
        public int Schedule_Start_Thursday_M { get; set; }
        public int Schedule_Start_Friday_H { get; set; }
        public int Schedule_Start_Friday_M { get; set; }
        public int Schedule_Start_Saturday_H { get; set; }
        public int Schedule_Start_Saturday_M { get; set; }

        /// <summary>
        /// Finish time per day from 336 to 342, packed the same way as the start times.
        /// </summary>
        public int Schedule_Finish_Sunday_H { get; set; }
        public int Schedule_Finish_Sunday_M { get; set; }
        public int Schedule_Finish_Monday_H { get; set; }
        public int Schedule_Finish_Monday_M { get; set; }
        public int Schedule_Finish_Tuesday_H { get; set; }
        public int Schedule_Finish_Tuesday_M { get; set; }
        public int Schedule_Finish_Wednesday_H { get; set; }
        public int Schedule_Finish_Wednesday_M { get; set; }
        public int Schedule_Finish_Thursday_H { get; set; }
        public int Schedule_Finish_Thursday_M { get; set; }
        public int Schedule_Finish_Friday_H { get; set; }
        public int Schedule_Finish_Friday_M { get; set; }
        public int Schedule_Finish_Saturday_H { get; set; }
        public int Schedule_Finish_Saturday_M { get; set; }
        #endregion
    }
}
