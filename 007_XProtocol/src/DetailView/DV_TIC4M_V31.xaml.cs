/*
 * Turns one raw data snapshot from a controller into this detail panel's LEDs, equipment
 * animations and formatted text, and writes setpoints back when the user picks a value. UpdateUI
 * reads fixed register addresses between 207 and 271 through CalAddress and formats each one for a
 * single control. The click and mouse handlers send a value to the same addresses that UpdateUI
 * reads, and they take current values and limits from controller.recent_data. The controller field
 * is the shared state: only the two-argument constructor sets it, and the handlers depend on it.
 * InitializeUI returns the controls to a blank, all-off state.
 */
using System;
using Util;
using Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TIC4M_V31.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TIC4M_V31 : BaseDetailView
    {
        /// <summary>
        /// Only builds the XAML controls and leaves controller unset, so the setup handlers, which
        /// read controller.recent_data, depend on the other constructor.
        /// </summary>
        public DV_TIC4M_V31()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the controls first so that txtDetailController exists before its text is set,
        /// then keeps ctrl, whose recent_data every handler below uses for current values and range
        /// limits.
        /// </summary>
        public DV_TIC4M_V31(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
        }

        /// <summary>
        /// Each block is independent: it resolves one register address through CalAddress, either
        /// to a byte position or to a signed or unsigned 16-bit value, and writes exactly one
        /// control or one group of controls. The pos variable is simply reused between blocks.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty snapshot leaves every control as it was. Beyond this check, data
            // must reach the bytes of every address read below, up to 271.
            if (data == null) return;
            if (data.Length == 0) return;

            // v holds registers read as signed (temperatures, offsets, codes) and u holds those
            // read as unsigned (delays, cycles, accumulated hours), so a raw 0xFFFF shows as -1 in
            // one and 65535 in the other.
            Int16 v;
            UInt16 u;
            String str;
            Int32 pos = 0;

            #region [  가동 Status ] 
            // W_MAIN_STATUS			안내 OUT
            {
                // Address 207 is resolved to a byte offset, and every flag comes from data[pos +
                // 1]: 0x01 fan, 0x02 compressor, 0x04 heat and 0x08 defrost. Each flag lights one
                // output LED and also drives the schematic animations below.
                pos = CalAddress.mGetConverterAddressPos(207);

                // FAN
                SetLEDForSystem(data[pos + 1], 0x01, imgOutputFan);
                // COMP
                SetLEDForSystem(data[pos + 1], 0x02, imgOutputComp);
                // HEAT
                SetLEDForSystem(data[pos + 1], 0x04, imgOutputHeating);
                // DEF
                SetLEDForSystem(data[pos + 1], 0x08, imgOutputDefrosting);

                //ani Defrost (default: 'false')
                if ((data[pos + 1] & 0x04) > 0 || (data[pos + 1] & 0x08) > 0)
                    UpdateAnimation(ani, "Defrost", true);
                else
                    UpdateAnimation(ani, "Defrost", false);

                //ani COMP (default: 'false')
                if ((data[pos + 1] & 0x02) > 0)
                {
                    // While the compressor bit is set, the compressor, condenser, solenoid valve
                    // and pipe animations run together. Either the heat bit or the defrost bit
                    // alone is enough to start the Defrost animation.
                    UpdateAnimation(ani, "Compressor", true);
                    UpdateAnimation(ani, "Condensor", true);
                    UpdateAnimation(ani, "SolenoidValve", true);
                    UpdateAnimation(ani, "Pipe", true);
                }
                else
                {
                    // All four animations stop together when bit 0x02 clears, so the schematic
                    // follows each new snapshot instead of holding an earlier state.
                    UpdateAnimation(ani, "Compressor", false);
                    UpdateAnimation(ani, "Condensor", false);
                    UpdateAnimation(ani, "SolenoidValve", false);
                    UpdateAnimation(ani, "Pipe", false);
                }

                //ani FAN (default: 'false')
                if ((data[pos + 1] & 0x01) > 0)
                    UpdateAnimation(ani, "Evaporator", true);
                else
                    UpdateAnimation(ani, "Evaporator", false);
            }

            // W_TC1_SENS 안내 OUT
            {
                // Signed tenths of a degree: a raw 235 prints "23.5℃" and a raw -45 prints
                // "-4.5℃". F1 always shows exactly one decimal.
                v = CalAddress.mGetConverterAddrToInt16(data, 209);
                str = String.Format("{0:F1}℃", (double)v * 0.1);
                UpdateTextBlock(txtKeyValue1, str);
            }

            // W_TC2_SENS 안내 OUT
            {
                // Same tenths scaling as the first sensor, read from address 210.
                v = CalAddress.mGetConverterAddrToInt16(data, 210);
                str = String.Format("{0:F1}℃", (double)v * 0.1);
                UpdateTextBlock(txtKeyValue2, str);
            }

            // W_DEF_REMAIN_TIME	안내 OUT
            {
                // The remaining defrost time is shown as a plain minute count and is never split
                // into hours, unlike address 216 below.
                v = CalAddress.mGetConverterAddrToInt16(data, 213);
                str = String.Format("{0}{1}", v, Res2Str("minute"));
                UpdateTextBlock(txtDefrostingExtraTime, str);
            }

            // W_NEXT_DEF_TIME		안내 OUT
            {
                // Exactly 60 takes the first branch and prints 1 hour and 0 minutes. Below 60, v %
                // 60 equals v for non-negative counts, so 45 prints 45 minutes.
                v = CalAddress.mGetConverterAddrToInt16(data, 216);
                // Counts of 60 minutes or more are split into hours and minutes, e.g. 135 shows 2 hours
                // 15 minute.
                if (v >= 60)
                    str = String.Format("{0}{1}{2}{3}", v / 60, Res2Str("hours"), v % 60, Res2Str("minute"));
                else
                    str = String.Format("{0}{1}", v % 60, Res2Str("minute"));
                UpdateTextBlock(txtDefrostCycleExtraTime, str);
            }
            #endregion [ 가동 Status ]

            #region [  기능 ] 
            // U_SYS_MODE			기능 OUT
            {
                // Address 224 carries the function flags in data[pos + 1]: 0x01 for power and 0x02
                // for forced defrost. The two MouseUp handlers write these same bits to the same
                // address.
                pos = CalAddress.mGetConverterAddressPos(224);
                // ON/OFF
                SetImagePowerButton(imgPower, data[pos + 1], 0x01);

                // 강제제상
                SetImageDefrostButton(imgForcedDefrost, data[pos + 1], 0x02);
            }
            #endregion [ 기능 ]

            #region [  경고 ] 
            // DSPL_WARNING_OCCUR	경고 OUT
            {
                // The warning word at 225 holds nine flags. Eight are in data[pos + 1]: fan,
                // compressor, heater, defrost and temperature sensors 1 to 4. The ninth is bit
                // 0x01 of data[pos], for the fifth sensor, so any flag beyond 0x80 has to be read
                // from data[pos].
                pos = CalAddress.mGetConverterAddressPos(225);

                // FAN
                SetLEDForWarning(data[pos + 1], 0x01, imgWarnFan);
                // COMP
                SetLEDForWarning(data[pos + 1], 0x02, imgWarnComp);
                // HEAT
                SetLEDForWarning(data[pos + 1], 0x04, imgWarnHeater);
                // DEF
                SetLEDForWarning(data[pos + 1], 0x08, imgWarnDefrosting);
                // TEMP1
                SetLEDForWarning(data[pos + 1], 0x10, imgWarnIndoorTemperSensor);
                // TEMP2
                SetLEDForWarning(data[pos + 1], 0x20, imgWarnDefrostTemperSensor);
                // TEMP3
                SetLEDForWarning(data[pos + 1], 0x40, imgWarnTemporaryTemperSensor);
                // TEMP4
                SetLEDForWarning(data[pos + 1], 0x80, imgWarnHighTemperSensor);
                // TEMP5
                SetLEDForWarning(data[pos], 0x01, imgWarnLowTemperSensor);
            }

            // W_RET_TEMPERATURE	경고 OUT
            {
                // The set temperature is in tenths, so a raw 50 shows "5.0℃". btnSetupTemper_Click
                // writes to this same address, 228.
                v = CalAddress.mGetConverterAddrToInt16(data, 228);
                str = String.Format("{0:F1}℃", (double)v * 0.1);
                UpdateTextBlock(txtSetupTemper, str);
            }

            // W_RET_COOL_OFFS		경고 OUT
            {
                // The cooling deviation is in tenths, so a raw 15 shows "1.5℃". Its setup dialog
                // allows 0.1 to 9.9.
                v = CalAddress.mGetConverterAddrToInt16(data, 229);
                str = String.Format("{0:F1}℃", (double)v * 0.1);
                UpdateTextBlock(txtSetupCoolingDeviation, str);
            }

            // W_RET_HEAT_OFFS    	경고 OUT
            {
                // The heating deviation uses the same tenths format and the same 0.1 to 9.9 setup
                // range as address 229.
                v = CalAddress.mGetConverterAddrToInt16(data, 230);
                str = String.Format("{0:F1}℃", (double)v * 0.1);
                UpdateTextBlock(txtSetupHeatingDeviation, str);
            }

            // W_MAX_POWER_OFF_TIME	경고 OUT
            {
                // 0 is the off value and shows the "unused" text. Any other count shows seconds,
                // which matches the 1 to 250 range plus the single 0 choice that
                // btnSetupOutageRecovery_Click offers.
                u = CalAddress.mGetConverterAddrToUInt16(data, 231);
                if (u == 0)     // OFF
                    str = Res2Str("unused");
                else
                    str = String.Format("{0}{1}", u, Res2Str("sec"));
                UpdateTextBlock(txtSetupOutageRecovery, str);
            }

            // W_COMP_STOP_DELAY	경고 OUT
            {
                // Same rule for address 232: 0 shows unused, and anything else shows seconds.
                u = CalAddress.mGetConverterAddrToUInt16(data, 232);
                if (u == 0)     // OFF
                    str = Res2Str("unused");
                else
                    str = String.Format("{0}{1}", u, Res2Str("sec"));
                UpdateTextBlock(txtSetupStopDelay, str);
            }

            // W_COOL_MODE_DELAY	경고 OUT
            {
                // Unlike its neighbours, 0 gets no special text here and prints as 0 seconds. Its
                // setup handler offers only 1 to 250 and no unused option.
                u = CalAddress.mGetConverterAddrToUInt16(data, 233);
                str = String.Format("{0}{1}", u, Res2Str("sec"));
                UpdateTextBlock(txtSetupCoolingDelay, str);
            }

            // W_HEAT_MODE_DELAY	경고 OUT
            {
                // Same zero-means-unused rule, for address 234.
                u = CalAddress.mGetConverterAddrToUInt16(data, 234);
                if (u == 0)     // OFF
                    str = Res2Str("unused");
                else
                    str = String.Format("{0}{1}", u, Res2Str("sec"));
                UpdateTextBlock(txtSetupHeatingDelay, str);
            }

            // W_COMP_MAX_ON		경고 OUT
            {
                // Same zero-means-unused rule, for address 235, shown in seconds.
                u = CalAddress.mGetConverterAddrToUInt16(data, 235);
                if (u == 0)     // OFF
                    str = Res2Str("unused");
                else
                    str = String.Format("{0}{1}", u, Res2Str("sec"));
                UpdateTextBlock(txtSetupCompDelay, str);
            }

            // W_COMP_ALM_DELAY		경고 OUT
            {
                // Same zero-means-unused rule, for address 236.
                u = CalAddress.mGetConverterAddrToUInt16(data, 236);
                if (u == 0)     // OFF
                    str = Res2Str("unused");
                else
                    str = String.Format("{0}{1}", u, Res2Str("sec"));
                UpdateTextBlock(txtSetupCompAlarmDelay, str);
            }

            // W_HEAT_ALM_DELAY		경고 OUT
            {
                // Same zero-means-unused rule, for address 237.
                u = CalAddress.mGetConverterAddrToUInt16(data, 237);
                if (u == 0)     // OFF
                    str = Res2Str("unused");
                else
                    str = String.Format("{0}{1}", u, Res2Str("sec"));
                UpdateTextBlock(txtSetupHeaterAlarmDelay, str);
            }

            // W_RET_TMP_LOW_LEV	경고 OUT
            {
                // Any raw value at or below -501 counts as off. A raw -500 is still a real reading
                // and shows "-50.0℃", the bottom of the -50.0 to 50.0 range. The setup handler
                // offers -501 as its single special value.
                v = CalAddress.mGetConverterAddrToInt16(data, 238);
                if (v <= -501)   // OFF
                    str = Res2Str("unused");
                else
                    str = String.Format("{0:F1}℃", (double)v * 0.1);
                UpdateTextBlock(txtSetupLowTemperAlarm, str);
            }

            // W_RET_TMP_HIGH_LEV	경고 OUT
            {
                // Same -501 off threshold and tenths format as the low alarm, for address 239.
                v = CalAddress.mGetConverterAddrToInt16(data, 239);
                if (v <= -501)   // OFF
                    str = Res2Str("unused");
                else
                    str = String.Format("{0:F1}℃", (double)v * 0.1);
                UpdateTextBlock(txtSetupHighTemperAlarm, str);
            }

            // W_DEF_TYPE			경고 OUT
            {
                // Codes 0, 1 and 2 map to off, heater and natural, and any other code shows
                // "Unknown". btnSetupDefrostType_Click lists the same three codes, so a new type
                // has to be added in both places.
                v = CalAddress.mGetConverterAddrToInt16(data, 240);
                if (v == 0)      // OFF
                    str = "OFF";
                else if (v == 1) // HOT GAS
                    str = Res2Str("heater");
                else if (v == 2) // NATURAL
                    str = Res2Str("natural");
                else                    // UNDEF
                    str = "Unknown";
                UpdateTextBlock(txtSetupDefrostType, str);
            }

            // W_DEF_CYCLE			경고 OUT
            {
                // The defrost cycle is a whole number of hours. Its setup dialog allows 1 to 24
                // and has no unused option.
                u = CalAddress.mGetConverterAddrToUInt16(data, 241);
                str = String.Format("{0}{1}", u, Res2Str("hours"));
                UpdateTextBlock(txtSetupDefrostCycle, str);
            }

            // W_DEF_TIME			경고 OUT
            {
                // The defrost duration is in whole minutes. Its setup dialog allows 1 to 60.
                u = CalAddress.mGetConverterAddrToUInt16(data, 242);
                str = String.Format("{0}{1}", u, Res2Str("minute"));
                UpdateTextBlock(txtSetupDefrostTime, str);
            }

            // W_DEF_FAN_DELAY		경고 OUT
            {
                // Zero-means-unused rule, in seconds, for address 243.
                u = CalAddress.mGetConverterAddrToUInt16(data, 243);
                if (u == 0)     // OFF
                    str = Res2Str("unused");
                else
                    str = String.Format("{0}{1}", u, Res2Str("sec"));
                UpdateTextBlock(txtSetupDefrostAndAirBlowDelay, str);
            }

            // W_DEF_COMP_DELAY		경고 OUT
            {
                // Zero-means-unused rule, in seconds, for address 244.
                u = CalAddress.mGetConverterAddrToUInt16(data, 244);
                if (u == 0)     // OFF
                    str = Res2Str("unused");
                else
                    str = String.Format("{0}{1}", u, Res2Str("sec"));
                UpdateTextBlock(txtSetupDefrostAndCoolingDelay, str);
            }

            // W_DEF_HIGH_TMR_ALM	경고 OUT
            {
                // Zero still means unused, but this register counts minutes rather than seconds,
                // and its setup range is 1 to 60.
                u = CalAddress.mGetConverterAddrToUInt16(data, 245);
                if (u == 0)     // OFF
                    str = Res2Str("unused");
                else
                    str = String.Format("{0}{1}", u, Res2Str("minute"));
                UpdateTextBlock(txtSetupDefrostAndHighTemperAlarm, str);
            }

            // W_DEFROST_DELAY		경고 OUT
            {
                // Address 246 is never displayed as a number. It only chooses the caption of
                // txtOutputHeating: 0 gives the heating text and any non-zero value gives the
                // defrost text.
                u = CalAddress.mGetConverterAddrToUInt16(data, 246);
                UpdateTextBlock(txtOutputHeating, u == 0 ? Res2Str("heating") : Res2Str("defrost"));
            }

            // W_AIR_BLOW_DELAY		경고 OUT
            {
                // Address 247 chooses the caption of txtOutputDefrosting in the same way: 0 gives
                // the defrost text and any non-zero value gives the alarm text.
                u = CalAddress.mGetConverterAddrToUInt16(data, 247);
                UpdateTextBlock(txtOutputDefrosting, u == 0 ? Res2Str("defrost") : Res2Str("alarm"));
            }

            // W_TC1_TMP_SENSOR_ALM_DET 감지 OUT
            {
                // The sensor calibration offset is in tenths, so a raw -12 shows "-1.2℃". Its
                // setup dialog allows -9.9 to 9.9.
                v = CalAddress.mGetConverterAddrToInt16(data, 255);
                str = String.Format("{0:F1}℃", (double)v * 0.1);
                UpdateTextBlock(txtSetupSensorCal1, str);
            }

            // W_TC2_TMP_SENSOR_ALM_DET 감지 OUT
            {
                // Same tenths offset and range as the first sensor's calibration, for address 256.
                v = CalAddress.mGetConverterAddrToInt16(data, 256);
                str = String.Format("{0:F1}℃", (double)v * 0.1);
                UpdateTextBlock(txtSetupSensorCal2, str);
            }

            // W_TMP_MAX_DET 감지 OUT
            {
                // The maximum at address 258 is shown here. Its last known value, recent_data[58],
                // also sets the upper bound of the set-temperature dialog.
                v = CalAddress.mGetConverterAddrToInt16(data, 258);
                str = String.Format("{0:F1}℃", (double)v * 0.1);
                UpdateTextBlock(txtSetupTemperMax, str);
            }

            // W_TMP_MIN_DET 감지 OUT
            {
                // The minimum at address 259 is shown here. Its last known value, recent_data[59],
                // also sets the lower bound of the set-temperature dialog.
                v = CalAddress.mGetConverterAddrToInt16(data, 259);
                str = String.Format("{0:F1}℃", (double)v * 0.1);
                UpdateTextBlock(txtSetupTemperMin, str);
            }

            // W_FAN_CONTROL	    	설정 OUT
            {
                // Code 0 maps to always and 1 to auto, and any other code shows "Unknown". The
                // list in btnSetupFanType_Click uses the same two codes.
                v = CalAddress.mGetConverterAddrToInt16(data, 260);
                if (v == 0)      // ALWAYS		
                    str = Res2Str("always2");
                else if (v == 1) // AUTO			
                    str = Res2Str("auto");
                else                    // Unknown
                    str = "Unknown";
                UpdateTextBlock(txtSetupFanType, str);
            }

            // 팬누적가동시간 감지 OUT
            {
                // Accumulated running hours are read unsigned, so the count reaches 65535 before
                // wrapping. None of the four counters has a setup handler in this class.
                u = CalAddress.mGetConverterAddrToUInt16(data, 261);
                str = String.Format("{0}{1}", u, Res2Str("hours"));
                UpdateTextBlock(txtFanAccumTime, str);
            }
            // 압축기누적가동시간 감지 OUT
            {
                // Accumulated compressor hours, same unsigned format.
                u = CalAddress.mGetConverterAddrToUInt16(data, 262);
                str = String.Format("{0}{1}", u, Res2Str("hours"));
                UpdateTextBlock(txtCompAccumTime, str);
            }
            // 히터누적가동시간 감지 OUT
            {
                // Accumulated heater hours, same unsigned format.
                u = CalAddress.mGetConverterAddrToUInt16(data, 263);
                str = String.Format("{0}{1}", u, Res2Str("hours"));
                UpdateTextBlock(txtHeaterAccumTime, str);
            }
            // 예비누적가동시간 감지 OUT
            {
                // Accumulated hours for the spare output, same unsigned format.
                u = CalAddress.mGetConverterAddrToUInt16(data, 264);
                str = String.Format("{0}{1}", u, Res2Str("hours"));
                UpdateTextBlock(txtReservedAccumTime, str);
            }

            // W_DEF_END_TEMP	    설정 OUT	
            {         
                // The defrost end temperature is in tenths, so a raw 120 shows "12.0℃". Its setup
                // range is -40.0 to 150.0.
                v = CalAddress.mGetConverterAddrToInt16(data, 270);
                str = String.Format("{0:F1}℃", (double)v * 0.1);
                UpdateTextBlock(txtSetupDefrostEndTemper, str);
            }

            // W_DEF_TMP_SENS_USED   설정 OUT	
            {
                // 0 shows unused and any non-zero value shows used, matching the two entries in
                // btnSetupUseDefrostSensor_Click.
                u = CalAddress.mGetConverterAddrToUInt16(data, 271);
                if (u == 0)      // Unused		
                    str = Res2Str("unused");
                else
                    str = Res2Str("used");
                UpdateTextBlock(txtSetupUseDefrostSensor, str);
            }
            #endregion [ 경고 ]
        }
        #region [ 추상함수 - Set. Controller Value ]
        /// <summary>
        /// The allowed range comes from live registers, not constants: recent_data[59] (the minimum
        /// at 259) and recent_data[58] (the maximum at 258), both in tenths. For example, -200 and
        /// 300 give -20.0~30.0℃. The 10.0 scale matches the tenths that UpdateUI divides out. Every
        /// recent_data index in this class is the register address minus 200.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            String unit = "℃";
            String range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[59] * 0.1, controller.recent_data[58] * 0.1), unit);
            SetupControllerValue(sender, "℃", 228, 10.0, range, (double)(controller.recent_data[59] * 0.1), (double)(controller.recent_data[58] * 0.1));
        }
        /// <summary>
        /// Fixed range 0.1 to 9.9, with scale 10.0 because the register holds tenths of a degree.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            String unit = "℃";
            String range = Range2Str("0.1~9.9", unit);
            SetupControllerValue(sender, unit, 229, 10.0, range, (double)0.1, (double)9.9);
        }
        /// <summary>
        /// Same range and scale as the cooling deviation, written to address 230.
        /// </summary>
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            String unit = "℃";
            String range = Range2Str("0.1~9.9", unit);
            SetupControllerValue(sender, unit, 230, 10.0, range, (double)0.1, (double)9.9);
        }
        /// <summary>
        /// Besides 1 to 250, this variant offers the single value 0, labelled with the same unused
        /// text that UpdateUI shows. The last argument tells the dialog whether the register
        /// currently holds 0, using recent_data[31] for address 231.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            String range = Range2Str("1~250", unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 231, 1.0, range, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[31] == 0));
        }
        /// <summary>
        /// Same 1 to 250 range plus the 0 unused choice, checked against recent_data[32].
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            String range = Range2Str("1~250", unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 232, 1.0, range, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[32] == 0));
        }
        /// <summary>
        /// The plain variant has no unused choice, which matches UpdateUI printing 0 here as
        /// seconds.
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            String range = Range2Str("1~250", unit);
            ParameterSetupControllerValue(sender, unit, 233, 1.0, range, (double)1, (double)250);
        }
        /// <summary>
        /// Same 1 to 250 range plus the 0 unused choice, checked against recent_data[34].
        /// </summary>
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            String range = Range2Str("1~250", unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 234, 1.0, range, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[34] == 0));
        }
        /// <summary>
        /// Same 1 to 250 range plus the 0 unused choice, checked against recent_data[35].
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            String range = Range2Str("1~250", unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 235, 1.0, range, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[35] == 0));
        }
        /// <summary>
        /// Same 1 to 250 range plus the 0 unused choice, checked against recent_data[36].
        /// </summary>
        private void btnSetupCompAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            String range = Range2Str("1~250", unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 236, 1.0, range, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[36] == 0));
        }
        /// <summary>
        /// Same 1 to 250 range plus the 0 unused choice, checked against recent_data[37].
        /// </summary>
        private void btnSetupHeaterAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            String range = Range2Str("1~250", unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 237, 1.0, range, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[37] == 0));
        }
        /// <summary>
        /// The special value -501.0 is passed alongside scale 10.0, while the current-state test
        /// compares the raw register with -501, the same threshold UpdateUI uses for its unused
        /// text.
        /// </summary>
        private void btnSetupLowTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            String unit = "℃";
            String range = Range2Str("-50.0~50.0", unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 238, 10.0, range, -50.0, 50.0, true, -501.0, Res2Str("unused"), (controller.recent_data[38] == (-501)));
        }
        /// <summary>
        /// Same -50.0 to 50.0 range and -501 special value as the low alarm, for address 239.
        /// </summary>
        private void btnSetupHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            String unit = "℃";
            String range = Range2Str("-50.0~50.0", unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 239, 10.0, range, -50.0, 50.0, true, -501.0, Res2Str("unused"), (controller.recent_data[39] == (-501)));
        }
        /// <summary>
        /// The current code from recent_data[40] is passed so the dialog can start on it. The codes
        /// 0 to 2 match the captions UpdateUI shows for address 240.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems selected = new ListValueItems();
            selected.Add(0, "OFF");
            selected.Add(1, Res2Str("heater"));
            selected.Add(2, Res2Str("natural"));
            SetupControllerListValue(sender, controller.recent_data[40], 240, true, selected);
        }
        /// <summary>
        /// Whole hours from 1 to 24, with no unused choice.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("hours");
            String range = Range2Str("1~24", unit);
            ParameterSetupControllerValue(sender, Res2Str("hours"), 241, 1.0, range, (double)1, (double)24);
        }
        /// <summary>
        /// Whole minutes from 1 to 60, with no unused choice.
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("minute");
            String range = Range2Str("1~60", unit);
            ParameterSetupControllerValue(sender, unit, 242, 1.0, range, (double)1, (double)60);
        }
        /// <summary>
        /// Same 1 to 250 range plus the 0 unused choice, checked against recent_data[43].
        /// </summary>
        private void btnSetupDefrostAndAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            String range = Range2Str("1~250", unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 243, 1.0, range, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[43] == 0));
        }
        /// <summary>
        /// Same 1 to 250 range plus the 0 unused choice, checked against recent_data[44].
        /// </summary>
        private void btnSetupDefrostAndCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            String range = Range2Str("1~250", unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 244, 1.0, range, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[44] == 0));
        }
        /// <summary>
        /// The range here is 1 to 60 minutes, not seconds, and 0 is still offered as unused,
        /// checked against recent_data[45].
        /// </summary>
        private void btnSetupDefrostAndHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("minute");
            String range = Range2Str("1~60", unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 245, 1.0, range, 1.0, 60.0, true, 0.0, Res2Str("unused"), (controller.recent_data[45] == 0));
        }
        /// <summary>
        /// Codes 0 and 1 match UpdateUI's captions for address 260, and the current code comes from
        /// recent_data[60].
        /// </summary>
        private void btnSetupFanType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems selected = new ListValueItems();
            selected.Add(0, Res2Str("always2"));
            selected.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[60], 260, true, selected);
        }
        #endregion [ 추상함수 - Set. Controller Value ]

        #region [ 추상함수 - Setup Power or Defrost ]
        // ON/OFF
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller, an error box is shown and nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Passes address 224, its last known value from recent_data[24] cast to ushort, and
            // mask 1, the bit that UpdateUI shows on imgPower.
            SetupChangePowerValue(224, (ushort)controller.recent_data[24], 1);
        }

        // 강제제상
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Same controller check as the power toggle.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Same address and current word as the power toggle, but with mask 2, the
            // forced-defrost bit that UpdateUI shows on imgForcedDefrost.
            SetupChangeDefrostValue(224, (ushort)controller.recent_data[24], 2);
        }
        #endregion [ 추상함수 - Setup Power or Defrost ]

        #region  [ 추상함수 - Initialize UI ]
        /// <summary>
        /// Passes 0 as every flag value so each LED shows its off image, and empties the text
        /// blocks until the next UpdateUI. The warning LEDs are reset through SetLEDForSystem with
        /// mask 0x00 rather than through SetLEDForWarning.
        /// </summary>
        public override void InitializeUI()
        {
            // OUTPUT
            // FAN
            SetLEDForSystem(0, 0x01, imgOutputFan);
            // COMP
            SetLEDForSystem(0, 0x02, imgOutputComp);
            // HEAT
            SetLEDForSystem(0, 0x04, imgOutputHeating);
            // DEF
            SetLEDForSystem(0, 0x08, imgOutputDefrosting);

            // Both live sensor readings are blanked rather than showing a stale temperature.
            UpdateTextBlock(txtKeyValue1, "");
            UpdateTextBlock(txtKeyValue2, "");

            // ON/OFF
            SetImagePowerButton(imgPower, 0, 0);

            // Value 0 with mask 0 puts the defrost button into its inactive image, as the power
            // button just above.
            SetImageDefrostButton(imgForcedDefrost, 0, 0);

            // FAN
            SetLEDForSystem(0, 0x00, imgWarnFan);
            // COMP
            SetLEDForSystem(0, 0x00, imgWarnComp);
            // HEAT
            SetLEDForSystem(0, 0x00, imgWarnHeater);
            // DEF
            SetLEDForSystem(0, 0x00, imgWarnDefrosting);
            // TEMP1
            SetLEDForSystem(0, 0x00, imgWarnIndoorTemperSensor);
            // TEMP2
            SetLEDForSystem(0, 0x00, imgWarnDefrostTemperSensor);
            // TEMP3
            SetLEDForSystem(0, 0x00, imgWarnTemporaryTemperSensor);
            // TEMP4
            SetLEDForSystem(0, 0x00, imgWarnHighTemperSensor);
            // TEMP5
            SetLEDForSystem(0, 0x00, imgWarnLowTemperSensor);

            // Clears the setup values that UpdateUI fills from addresses 228 to 239.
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

            // Clears the defrost settings from addresses 240 to 245.
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupDefrostAndAirBlowDelay, "");
            UpdateTextBlock(txtSetupDefrostAndCoolingDelay, "");
            UpdateTextBlock(txtSetupDefrostAndHighTemperAlarm, "");

            UpdateTextBlock(txtSetupFanType, "");

            // Clears the four accumulated-hours counters.
            UpdateTextBlock(txtFanAccumTime, "");
            UpdateTextBlock(txtCompAccumTime, "");
            UpdateTextBlock(txtHeaterAccumTime, "");
            UpdateTextBlock(txtReservedAccumTime, "");
        }
        #endregion [ 추상함수 - Initilaize UI ]

        /// <summary>
        /// Calibration offset for address 255 in tenths, limited to -9.9 to 9.9.
        /// </summary>
        private void btnSetupSensorCal1_Click(object sender, RoutedEventArgs e)
        {
            String unit = "℃";
            String range = Range2Str("-9.9~9.9", unit);
            ParameterSetupControllerValue(sender, unit, 255, 10.0, range, (-9.9), 9.9);
        }

        /// <summary>
        /// Same range and scale, written to address 256.
        /// </summary>
        private void btnSetupSensorCal2_Click(object sender, RoutedEventArgs e)
        {
            String unit = "℃";
            String range = Range2Str("-9.9~9.9", unit);
            ParameterSetupControllerValue(sender, unit, 256, 10.0, range, (-9.9), 9.9);
        }

        /// <summary>
        /// Writes the maximum at address 258. Once recent_data picks up the new value, it becomes
        /// the upper bound offered by btnSetupTemper_Click.
        /// </summary>
        private void btnSetupTemperMax_Click(object sender, RoutedEventArgs e)
        {
            String unit = "℃";
            String range = Range2Str("-50.0~50.0", unit);
            ParameterSetupControllerValue(sender, unit, 258, 10.0, range, (-50.0), 50.0);
        }

        /// <summary>
        /// Writes the minimum at address 259, which becomes the lower bound for
        /// btnSetupTemper_Click.
        /// </summary>
        private void btnSetupTemperMin_Click(object sender, RoutedEventArgs e)
        {
            String unit = "℃";
            String range = Range2Str("-50.0~50.0", unit);
            ParameterSetupControllerValue(sender, unit, 259, 10.0, range, (-50.0), 50.0);
        }
        /// <summary>
        /// Allows -40.0 to 150.0, a wider span than the other temperature settings, at scale 10.0.
        /// </summary>
        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            String unit = "℃";
            String range = Range2Str("-40.0~150.0", unit);
            ParameterSetupControllerValue(sender, unit, 270, 10.0, range, (-40.0), 150.0);
            
        }
        /// <summary>
        /// Code 0 maps to unused and 1 to used, matching UpdateUI's zero versus non-zero display.
        /// The current value comes from recent_data[71].
        /// </summary>
        private void btnSetupUseDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems selected = new ListValueItems();
            selected.Add(0, Res2Str("unused"));
            selected.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[71], 271, true, selected);
        }
    }
}
