/*
 * Turns one controller data snapshot into the contents of this detail view. Numbered addresses are
 * resolved through the Util.CalAddress helpers into byte offsets or 16-bit values, then shown as
 * text blocks, LED images and HVAC state borders. Values scaled by 0.1 become one-decimal ℃ or %
 * strings, single-bit masks drive the LEDs, and code numbers become localized words through
 * Res2Str. The four sensor-use flags and the two stop flags are written to class fields near the
 * start, and the sensor flags are read again later in the same pass to decide which readings get
 * shown. The live readings gathered along the way go to UpdateRealtimeGraph at the end.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2VentCtrl_DDC470_V151.xaml에 대한 상호 작용 논리<br />
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V151 : BaseDetailView
    {
        /// <summary>
        /// Fills the whole view from one buffer in a single pass, top to bottom: common status,
        /// working status, control setup, contact points, alarm delays, sensor setup, analog
        /// outputs, CO₂, defrost, night and fan settings, and finally the graph.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null buffer returns before any control is touched, so the view keeps whatever it
            // showed last.
            if (data == null) return;
            // An empty buffer also leaves the view unchanged. Past this check no length is tested,
            // so the buffer must reach the highest address read below. Direct indexing such as
            // data[adroffset + 1] throws IndexOutOfRangeException on a shorter array.
            if (data.Length == 0) return;

            byte[] charStr = new byte[2];

            Int16 i16;
            UInt16 ui16;
            string tempStr;
            // These readings start at 0.0 because all of them reach UpdateRealtimeGraph at the
            // end, even when their sensor is disabled and the block that would read them is
            // skipped.
            double curTemperatureValue = 0.0F;
            double curRelatedHumidityValue = 0.0F;
            double curCO2ValueValue = 0.0F;
            double curOutdoorTempValue = 0.0F;
            double curOutdoorHumidityValue = 0.0F;
            double curExhaustTempValue = 0.0F;
            double curExhaustHumidityValue = 0.0F;
            double curMixTempValue = 0.0F;
            double curMixHumidityValue = 0.0F;
            double curDefrostTempValue = 0.0F;
            string curOpMode = string.Empty;
            string curDewpoint = string.Empty;
            string curAirBlowOpMode = string.Empty;
            string curDefrostMode = string.Empty;
            string curFanPropMode = string.Empty;
            string curDefrostOption = string.Empty;
            string curLampOption = string.Empty;
            bool[] stopMode = new bool[4] { false, false, false, false };
            // Holds a byte index returned by mGetConverterAddressPos. It is reused for each
            // bit-mapped address; the code reads the byte at adroffset and the byte at adroffset +
            // 1 as the two halves of that address.
            int adroffset;

            /* Common */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 360);
            // A nonzero value at address 360 marks the defrost sensor as used. The result is kept
            // in the field bUseDefrost, which decides further down whether the defrost temperature
            // is read at all.
            bUseDefrost = ui16 > 0 ? true : false;
            if (bUseDefrost == true)
                UpdateTextBlock(txtSetupAI4Sensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupAI4Sensor, Res2Str("unused"));
            // Passes the defrost row and the same flag to ShowTHCurrentInCurValuesPanel, so the
            // current-values panel follows the setup text shown just above.
            ShowTHCurrentInCurValuesPanel(rdeDefrostTemper, bUseDefrost);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
            // Address 361 sets bUseOA the same way: zero means unused, anything else means used.
            // The flag later gates the outdoor temperature and humidity block.
            bUseOA = ui16 > 0 ? true : false;
            if (bUseOA == true)
                UpdateTextBlock(txtSetupOutdoorSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutdoorSensor, Res2Str("unused"));
            ShowTHCurrentInCurValuesPanel(rdefOA, bUseOA);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
            // Address 362 sets bUseEA, which later gates the exhaust readings.
            bUseEA = ui16 > 0 ? true : false;
            if (bUseEA == true)
                UpdateTextBlock(txtSetupExhaustSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupExhaustSensor, Res2Str("unused"));
            ShowTHCurrentInCurValuesPanel(rdefEA, bUseEA);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
            // Address 363 sets bUseMA, which later gates the mixed-air readings.
            bUseMA = ui16 > 0 ? true : false;
            if (bUseMA == true)
                UpdateTextBlock(txtSetupMixSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupMixSensor, Res2Str("unused"));
            ShowTHCurrentInCurValuesPanel(rdefMA, bUseMA);

            // Address 207 is bit-mapped output state, and only its second byte is read. Each mask
            // picks one bit, from 1 up to 128. For a byte value of 5, the masks 1 and 4 are the
            // ones present, which are the supply fan and Sol1 images.
            adroffset = Util.CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[adroffset + 1], 1, imgOutputSupplyFan);
            SetLEDForSystem(data[adroffset + 1], 2, imgOutputReturnFan);
            SetLEDForSystem(data[adroffset + 1], 4, imgOutputSol1);
            SetLEDForSystem(data[adroffset + 1], 8, imgOutputComp1);
            SetLEDForSystem(data[adroffset + 1], 16, imgOutputSol2);
            SetLEDForSystem(data[adroffset + 1], 32, imgOutputComp2);
            SetLEDForSystem(data[adroffset + 1], 64, imgOutputSol3);
            SetLEDForSystem(data[adroffset + 1], 128, imgOutputComp3);

            // Address 208 continues the output LEDs with the same one-bit-per-mask scheme on its
            // second byte.
            adroffset = Util.CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[adroffset + 1], 1, imgOutputLamp);
            SetLEDForSystem(data[adroffset + 1], 2, imgOutputDefrost);
            SetLEDForSystem(data[adroffset + 1], 4, imgOutputRH1);
            SetLEDForSystem(data[adroffset + 1], 8, imgOutputRH2);
            SetLEDForSystem(data[adroffset + 1], 16, imgOutputRH3);
            SetLEDForSystem(data[adroffset + 1], 32, imgOutputRH4);
            SetLEDForSystem(data[adroffset + 1], 64, imgOutputCO2Fan);
            SetLEDForSystem(data[adroffset + 1], 128, imgOutputHH1);

            // Address 209 uses only the three lowest bits of its second byte for the remaining
            // output LEDs.
            adroffset = Util.CalAddress.mGetConverterAddressPos(209);
            SetLEDForSystem(data[adroffset + 1], 1, imgOutputHH2);
            SetLEDForSystem(data[adroffset + 1], 2, imgOutputWaterLeak);
            SetLEDForSystem(data[adroffset + 1], 4, imgOutputWaterSupply);

            // The halon stop flag is evaluated only when the second byte of address 314 is
            // nonzero; otherwise bHaronStop is cleared. When it is enabled, bit 1 of address 212
            // is compared with bit 16 of the first byte of address 300, and the flag is set when
            // they agree. For example, 212 with bit 1 clear and 300 with bit 16 clear are equal,
            // so bHaronStop becomes true.
            adroffset = Util.CalAddress.mGetConverterAddressPos(314);
            if (data[adroffset + 1] != 0)
            {
                adroffset = Util.CalAddress.mGetConverterAddressPos(212);
                bool bPower = ((data[adroffset + 1] & 1) > 0);
                adroffset = Util.CalAddress.mGetConverterAddressPos(300);
                bool bPowerSensing = ((data[adroffset] & 16) > 0);
                if (bPower == bPowerSensing)
                    bHaronStop = true;
                else
                    bHaronStop = false;
            }
            else
                bHaronStop = false;

            // The remote stop flag works like the halon one, but uses address 315 as the enable,
            // bit 2 of address 212, and bit 32 of the first byte of address 300.
            adroffset = Util.CalAddress.mGetConverterAddressPos(315);
            if (data[adroffset + 1] != 0)
            {
                adroffset = Util.CalAddress.mGetConverterAddressPos(212);
                bool bPower = ((data[adroffset + 1] & 2) > 0);
                adroffset = Util.CalAddress.mGetConverterAddressPos(300);
                bool bPowerSensing = ((data[adroffset] & 32) > 0);
                if (bPower == bPowerSensing)
                    bRemoteStop = true;
                else
                    bRemoteStop = false;
            }
            else
                bRemoteStop = false;

            // Signed tenths of a degree: a raw value of 235 shows as 23.5℃ and -52 as -5.2℃. The
            // scaled value is also kept for the graph.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            curTemperatureValue = i16 * 0.1;
            tempStr = string.Format("{0:F1}℃", curTemperatureValue);
            UpdateTextBlock(curTemper, tempStr);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            // Relative humidity uses the same tenths scaling, so 456 becomes 45.6%.
            curRelatedHumidityValue = i16 * 0.1;
            tempStr = string.Format("{0:F1}%", curRelatedHumidityValue);
            UpdateTextBlock(curHumid, tempStr);

            // The analog output values at addresses 215 to 218 are shown as raw unsigned numbers
            // with a percent sign, without any scaling.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            UpdateTextBlock(txtAO1, string.Format("{0}%", ui16));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(txtAO2, string.Format("{0}%", ui16));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtAO3, string.Format("{0}%", ui16));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(txtAO4, string.Format("{0}%", ui16));

            // These three monitoring temperatures are written here, but further down, addresses
            // 357 to 359 can overwrite them with "-" when their sensors are unused. That later
            // step must stay after this one.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            tempStr = string.Format("{0:F1}℃", (i16 * 0.1));
            UpdateTextBlock(txtMonitoring1, tempStr);
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            tempStr = string.Format("{0:F1}℃", (i16 * 0.1));
            UpdateTextBlock(txtMonitoring2, tempStr);
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            tempStr = string.Format("{0:F1}℃", (i16 * 0.1));
            UpdateTextBlock(txtMonitoring3, tempStr);

            // CO₂ is read as a signed integer with no scaling and formatted with a plain {0}, so
            // 812 shows as 812ppm.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            curCO2ValueValue = i16;
            tempStr = string.Format("{0}ppm", curCO2ValueValue);
            UpdateTextBlock(curCO2, tempStr);

            // The defrost temperature is read only when address 360 enabled it. Otherwise
            // curDefrostTemper keeps its previous text and the graph receives 0.0.
            if (bUseDefrost == true)
            {
                i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
                curDefrostTempValue = i16 * 0.1;
                UpdateTextBlock(curDefrostTemper, string.Format("{0:F1}℃", curDefrostTempValue));
            }

            // The dehumidifying step display depends on the alternation setting at address 274,
            // which is shown further down as 1 = cooling and 2 = heating. Value 1 borrows the
            // cooling step configuration at address 273. Any value other than 1 or 2 shows "-".
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 274);
            if (ui16 == 1)
            {
                ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
                // A cooling configuration of 4 or more is a proportional mode, shown later as
                // direct or inverse, so a percentage from address 238 is displayed instead of a
                // step count.
                if (ui16 >= 4)
                {
                    ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 238);
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}%", ui16));
                }
                else
                {
                    // Configurations 1 to 3 are step counts, so the current step number comes from
                    // address 225. For example, 273 = 2 and 225 = 1 shows "1" followed by the
                    // localized word for step.
                    if (ui16 >= 1)
                    {
                        ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 225);
                        UpdateTextBlock(txtDehumiStep, string.Format("{0}{1}", ui16, Res2Str("step")));
                    }
                    else
                    {
                        UpdateTextBlock(txtDehumiStep, "-");
                    }
                }
            }
            else if (ui16 == 2)
            {
                // Value 2 borrows the heating configuration at address 275, where proportional
                // modes start at 5 rather than 4. That is why the percentage threshold here
                // differs from the cooling branch.
                ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
                if (ui16 >= 5)
                {
                    ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 238);
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}%", ui16));
                }
                else
                {
                    if (ui16 >= 1)
                    {
                        ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 225);
                        UpdateTextBlock(txtDehumiStep, string.Format("{0}{1}", ui16, Res2Str("step")));
                    }
                    else
                    {
                        UpdateTextBlock(txtDehumiStep, "-");
                    }
                }
            }
            else
            {
                // Alternation codes other than 1 or 2 mean dehumidifying has no step to show.
                UpdateTextBlock(txtDehumiStep, "-");
            }

            // The cooling step uses the same thresholds as the setup text at address 273: 4 or
            // more shows a percentage from address 235, 1 to 3 shows the step from address 226,
            // and 0 shows "-".
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            if (ui16 >= 4)
            {
                ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 235);
                UpdateTextBlock(txtCoolingStep, string.Format("{0}%", ui16));
            }
            else
            {
                if (ui16 >= 1)
                {
                    ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 226);
                    UpdateTextBlock(txtCoolingStep, string.Format("{0}{1}", ui16, Res2Str("step")));
                }
                else
                {
                    UpdateTextBlock(txtCoolingStep, "-");
                }
            }
            // The heating thresholds are shifted up by one compared with cooling, because 5 and 6
            // are the proportional codes at address 275. Percentages come from address 236 and
            // steps from address 227.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
            if (ui16 >= 5)
            {
                ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 236);
                UpdateTextBlock(txtHeatingStep, string.Format("{0}%", ui16));
            }
            else
            {
                if (ui16 >= 1)
                {
                    ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 227);
                    UpdateTextBlock(txtHeatingStep, string.Format("{0}{1}", ui16, Res2Str("step")));
                }
                else
                {
                    UpdateTextBlock(txtHeatingStep, "-");
                }
            }

            // For humidifying, the proportional codes at address 276 are 3 and 4, so 3 or more
            // shows a percentage from address 237, and 1 or 2 shows the step from address 228.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 276);
            if (ui16 >= 3)
            {
                ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 237);
                UpdateTextBlock(txtHumiStep, string.Format("{0}%", ui16));
            }
            else
            {
                if (ui16 >= 1)
                {
                    ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 228);
                    UpdateTextBlock(txtHumiStep, string.Format("{0}{1}", ui16, Res2Str("step")));
                }
                else
                {
                    UpdateTextBlock(txtHumiStep, "-");
                }
            }

            // This runs only when the outdoor sensor is enabled. If it is disabled, the outdoor
            // text blocks keep their previous text and the graph receives 0.0 for both values.
            if (bUseOA == true)
            {
                i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
                curOutdoorTempValue = i16 * 0.1;
                ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
                if (ui16 == 0)
                    tempStr = "-";
                else
                    tempStr = string.Format("{0:F1}℃", curOutdoorTempValue);
                UpdateTextBlock(curOutdoorTemper, tempStr);

                // Outdoor humidity uses the same tenths scaling as the indoor humidity.
                i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
                curOutdoorHumidityValue = i16 * 0.1;
                ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
                if (ui16 == 0)
                    tempStr = "-";
                else
                    tempStr = string.Format("{0:F1}%", curOutdoorHumidityValue);
                UpdateTextBlock(curOutdoorHumi, tempStr);
            }
            // The exhaust pair follows the same pattern as the outdoor pair, using addresses 231
            // and 232 and the use flag at address 362.
            if (bUseEA == true)
            {
                i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
                curExhaustTempValue = i16 * 0.1;
                ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
                if (ui16 == 0)
                    tempStr = "-";
                else
                    tempStr = string.Format("{0:F1}℃", curExhaustTempValue);
                UpdateTextBlock(curExhaustTemper, tempStr);

                i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
                curExhaustHumidityValue = i16 * 0.1;
                ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
                if (ui16 == 0)
                    tempStr = "-";
                else
                    tempStr = string.Format("{0:F1}%", curExhaustHumidityValue);
                UpdateTextBlock(curExhaustHumi, tempStr);
            }
            // The mixed-air pair follows the same pattern, using addresses 233 and 234 and the use
            // flag at address 363.
            if (bUseMA == true)
            {
                i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
                curMixTempValue = i16 * 0.1;
                ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
                if (ui16 == 0)
                    tempStr = "-";
                else
                    tempStr = string.Format("{0:F1}℃", curMixTempValue);
                UpdateTextBlock(curMixedTemper, tempStr);

                i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
                curMixHumidityValue = i16 * 0.1;
                ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
                if (ui16 == 0)
                    tempStr = "-";
                else
                    tempStr = string.Format("{0:F1}%", curMixHumidityValue);
                UpdateTextBlock(curMixedHumi, tempStr);
            }

            // Any nonzero value at address 239 shows the night-mode icon; zero hides it.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 239);
            if (ui16 == 0)
                ShowControl(imgNightMode, false);
            else
                ShowControl(imgNightMode, true);

            // The defrost timer wording depends on the bit that mGetDataBit returns for address
            // 244 with bit argument 2. Address 244 is also read as a plain number a few lines
            // below.
            bool bDfMode = Util.CalAddress.mGetDataBit(data, 244, 2);
            if (bDfMode == true)
            {
                // When the bit is set, the text counts down to the end of defrost, in minutes from
                // address 240 and seconds from address 241.
                tempStr = string.Format("{0} : {1}{2} {3}{4}"
                    , Res2Str("remain_time_stop_to_defrost")
                    , Util.CalAddress.mGetConverterAddrToUInt16(data, 240)
                    , Res2Str("minute"), Util.CalAddress.mGetConverterAddrToUInt16(data, 241)
                    , Res2Str("sec"));
            }
            else
            {
                // Otherwise the text counts down to the next defrost start, in hours from address
                // 242 and minutes from address 243.
                tempStr = string.Format("{0} : {1}{2} {3}{4}"
                    , Res2Str("remain_time_start_to_defrost")
                    , Util.CalAddress.mGetConverterAddrToUInt16(data, 242)
                    , Res2Str("hours"), Util.CalAddress.mGetConverterAddrToUInt16(data, 243)
                    , Res2Str("minute"));
            }
            UpdateTextBlock(txtDefrostTime, tempStr);

            // Outage recovery has priority: a nonzero value at address 244 is shown as seconds.
            // The stop delay at address 245 appears only when 244 is zero, and when both are zero
            // the text is cleared.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 244);
            if (ui16 > 0)
                UpdateTextBlock(txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("outage_recovery"), ui16, Res2Str("sec")));
            else
            {
                ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 245);
                if (ui16 > 0)
                    UpdateTextBlock(txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("stop_delay"), ui16, Res2Str("sec")));
                else
                    UpdateTextBlock(txtOutageRecovery, "");
            }
            
            // The second byte of address 252 holds command states. Bit 1 feeds the power button
            // image and bit 2 the forced-defrost button. Both helpers receive the byte and the
            // mask, as the LED helpers do.
            adroffset = Util.CalAddress.mGetConverterAddressPos(252);
            SetImagePowerButton(imgPower, data[adroffset + 1], 1);
            SetImageDefrostButton(imgForcedDefrost, data[adroffset + 1], 2);

            // Bits 4, 8, 16 and 32 of the same byte switch the cooling, heating, humidifying and
            // dehumidifying state borders on or off.
            if ((data[adroffset + 1] & 4) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            if ((data[adroffset + 1] & 8) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);

            if ((data[adroffset + 1] & 16) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);

            if ((data[adroffset + 1] & 32) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);

            /* Working Status */
            adroffset = Util.CalAddress.mGetConverterAddressPos(253);
            // Warning LEDs for address 253 read both bytes. The second byte supplies bits 1, 2, 4
            // and 128; the first byte supplies all eight bits.
            SetLEDForWarning(data[adroffset + 1], 1, imgWarnSupplyFan);
            SetLEDForWarning(data[adroffset + 1], 2, imgWarnReturnFan);
            SetLEDForWarning(data[adroffset + 1], 4, imgWarnCO2Sensor);
            SetLEDForWarning(data[adroffset + 1], 128, imgWarnDefrostTemperSensor);
            // The remaining address 253 warnings come from the first byte at adroffset, not from
            // adroffset + 1, so mixing up the two offsets would move a warning to the wrong image.
            SetLEDForWarning(data[adroffset], 1, imgWarnTemperSensor);
            SetLEDForWarning(data[adroffset], 2, imgWarnHumiSensor);
            SetLEDForWarning(data[adroffset], 4, imgWarnComp1);
            SetLEDForWarning(data[adroffset], 8, imgWarnComp2);
            SetLEDForWarning(data[adroffset], 16, imgWarnComp3);
            SetLEDForWarning(data[adroffset], 32, imgWarnLamp);
            SetLEDForWarning(data[adroffset], 64, imgWarnHeating);
            SetLEDForWarning(data[adroffset], 128, imgWarnHumidify);

            // Address 254 maps all eight bits of its second byte and, from its first byte, bits 1
            // and 4 through 128 to the warning images.
            adroffset = Util.CalAddress.mGetConverterAddressPos(254);
            SetLEDForWarning(data[adroffset + 1], 1, imgWarnWaterLeak);
            SetLEDForWarning(data[adroffset + 1], 2, imgWarnWaterLevelSensor);
            SetLEDForWarning(data[adroffset + 1], 4, imgWarnLowWaterLevel);
            SetLEDForWarning(data[adroffset + 1], 8, imgWarnLowTemper);
            SetLEDForWarning(data[adroffset + 1], 16, imgWarnHighTemper);
            SetLEDForWarning(data[adroffset + 1], 32, imgWarnLowHumi);
            SetLEDForWarning(data[adroffset + 1], 64, imgWarnHighHumi);
            SetLEDForWarning(data[adroffset + 1], 128, imgWarnWaterSupply);
            SetLEDForWarning(data[adroffset], 1, imgWarnDifferentailPressure);
            SetLEDForWarning(data[adroffset], 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[adroffset], 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[adroffset], 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[adroffset], 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[adroffset], 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[adroffset], 128, imgWarnMixedHumiSensor);

            curOpMode = string.Empty;

            /* Control Setup */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 256);
            // For the delay settings at addresses 256 to 261, zero means the feature is unused;
            // any other value is shown as that many seconds.
            if (ui16 == 0)
                UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}{1}", ui16, Res2Str("sec")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 257);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", ui16, Res2Str("sec")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 258);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", ui16, Res2Str("sec")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 259);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}{1}", ui16, Res2Str("sec")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 260);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupHumidDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHumidDelay, string.Format("{0}{1}", ui16, Res2Str("sec")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 261);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", ui16, Res2Str("sec")));

            // For alarm temperature settings, -201 marks "unused". Any other value is shown in
            // tenths, so 350 becomes 35.0℃. The sentinel is tested before scaling, so -201 never
            // reaches the display as -20.1℃.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            if (i16 == -201)
                UpdateTextBlock(txtSetupHighTempAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighTempAlarm, string.Format("{0:F1}℃", (i16 * 0.1)));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            if (i16 == -201)
                UpdateTextBlock(txtSetupLowTempAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTempAlarm, string.Format("{0:F1}℃", (i16 * 0.1)));

            // Humidity alarm settings use -1 as their "unused" marker, not -201.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            if (i16 == -1)
                UpdateTextBlock(txtSetupHighHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighHumidAlarm, string.Format("{0:F1}%", (i16 * 0.1)));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 265);
            if (i16 == -1)
                UpdateTextBlock(txtSetuplowHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetuplowHumidAlarm, string.Format("{0:F1}%", (i16 * 0.1)));

            // Here zero is the "unused" marker, so a stop temperature of exactly 0.0℃ is shown as
            // unused.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
            if (i16 == 0)
                UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", (i16 * 0.1)));

            // The temperature and humidity setpoints have no "unused" marker and are always shown
            // in tenths.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", (i16 * 0.1)));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 268);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", (i16 * 0.1)));

            // The deviations at addresses 269 to 272 are read without their high bit and scaled to
            // tenths, so 15 shows as 1.5℃ or 1.5%.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 269);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", (ui16 * 0.1)));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 270);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", (ui16 * 0.1)));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 271);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", (ui16 * 0.1)));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", (ui16 * 0.1)));

            // The code 5 is inverse proportional and 4 is direct proportional. Any other nonzero
            // value is shown as a step count. This matches the thresholds the live cooling step
            // uses above.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            if (ui16 == 5)
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("inverse_prop"));
            else if (ui16 == 4)
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("direct_prop"));
            else if (ui16 >= 1)
                UpdateTextBlock(txtSetupCoolingStep, string.Format("{0}{1}", ui16, Res2Str("step")));
            else
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("unused"));

            // The two named codes here are the same values that pick the cooling or heating branch
            // for the live dehumidifying step above.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 274);
            if (ui16 == 2)
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("heating_defrost"));
            else if (ui16 == 1)
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("cooling_defrost"));
            else
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("unused"));

            // The heating codes are shifted up by one compared with cooling: 6 is inverse and 5 is
            // direct.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
            if (ui16 == 6)
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("inverse_prop"));
            else if (ui16 == 5)
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("direct_prop"));
            else if (ui16 >= 1)
                UpdateTextBlock(txtSetupHeatingStep, string.Format("{0}{1}", ui16, Res2Str("step")));
            else
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));

            // The humidifying codes sit lower: 4 is inverse and 3 is direct, which matches the
            // thresholds of the live humidifying step.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 276);
            if (ui16 == 4)
                UpdateTextBlock(txtSetupHumidStep, Res2Str("inverse_prop"));
            else if (ui16 == 3)
                UpdateTextBlock(txtSetupHumidStep, Res2Str("direct_prop"));
            else if (ui16 >= 1)
                UpdateTextBlock(txtSetupHumidStep, string.Format("{0}{1}", ui16, Res2Str("step")));
            else
                UpdateTextBlock(txtSetupHumidStep, Res2Str("unused"));

            // Only the value 1 counts as used; every other value at address 277 shows unused.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 277);
            if (ui16 == 1)
                UpdateTextBlock(txtSetupCoolingHumid, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupCoolingHumid, Res2Str("unused"));

            /* Contact Point */
            adroffset = Util.CalAddress.mGetConverterAddressPos(300);
            // Unlike the LED helpers, SetContactPoint receives the whole buffer and a byte index.
            // Eight bits come from the second byte of address 300 and four from its first byte.
            SetContactPoint(data, adroffset + 1, 1, txtCPSF);
            SetContactPoint(data, adroffset + 1, 2, txtCPRF);
            SetContactPoint(data, adroffset + 1, 4, txtCPComp1);
            SetContactPoint(data, adroffset + 1, 8, txtCPComp2);
            SetContactPoint(data, adroffset + 1, 16, txtCPComp3);
            SetContactPoint(data, adroffset + 1, 32, txtCPLamp);
            SetContactPoint(data, adroffset + 1, 64, txtCPRH);
            SetContactPoint(data, adroffset + 1, 128, txtCPHH);
            SetContactPoint(data, adroffset, 1, txtCPWaterLeak);
            SetContactPoint(data, adroffset, 2, txtCPDP);
            // Bits 16 and 32 of the first byte of address 300 are the same sensing bits compared
            // earlier when bHaronStop and bRemoteStop were set.
            SetContactPoint(data, adroffset, 16, txtCPHalon);
            SetContactPoint(data, adroffset, 32, txtCPRemote);

            /* Alarm Delay */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 302);
            // For alarm delays, zero means unused and any other value is shown in seconds.
            if (ui16 == 0)
                UpdateTextBlock(txtSetupSFAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupSFAlarm, string.Format("{0}{1}", ui16, Res2Str("sec")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 303);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupRFAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRFAlarm, string.Format("{0}{1}", ui16, Res2Str("sec")));

            // Addresses 304 to 307 are read with the plain unsigned helper, while their neighbours
            // use the high-bit-ignoring one. Keep each address on its own helper when editing,
            // since the two reads can differ for the same raw data.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupCompAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompAlarm, string.Format("{0}{1}", ui16, Res2Str("sec")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupComp2Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupComp2Alarm, string.Format("{0}{1}", ui16, Res2Str("sec")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 306);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupComp3Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupComp3Alarm, string.Format("{0}{1}", ui16, Res2Str("sec")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupLampAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLampAlarm, string.Format("{0}{1}", ui16, Res2Str("sec")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 308);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupHeatingAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingAlarm, string.Format("{0}{1}", ui16, Res2Str("sec")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 309);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHumidAlarm, string.Format("{0}{1}", ui16, Res2Str("sec")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 310);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupLeakAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLeakAlarm, string.Format("{0}{1}", ui16, Res2Str("sec")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 311);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupDPAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDPAlarm, string.Format("{0}{1}", ui16, Res2Str("sec")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 314);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupHalonAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHalonAlarm, string.Format("{0}{1}", ui16, Res2Str("sec")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupRemoteAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRemoteAlarm, string.Format("{0}{1}", ui16, Res2Str("sec")));

            /* T/H Setup */
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            // Sensor corrections are signed tenths, so a raw value of -12 shows as -1.2℃.
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", (i16 * 0.1)));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", (i16 * 0.1)));

            /* Comp1 accumulative operation time display hours */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            // Running hours are shown as whole unsigned numbers. Addresses 322 to 324 and 326 to
            // 332 are read; address 325 is not read in this view.
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", ui16, Res2Str("hours")));

            /* Comp2 accumulative operation time display hours */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", ui16, Res2Str("hours")));

            /* Comp3 accumulative operation time display hours */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", ui16, Res2Str("hours")));

            /* RH1 accumulative operation time display hours */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 326);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", ui16, Res2Str("hours")));

            /* RH2 accumulative operation time display hours */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 327);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", ui16, Res2Str("hours")));

            /* RH3 accumulative operation time display hours */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 328);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", ui16, Res2Str("hours")));

            /* RH4 accumulative operation time display hours */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 329);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", ui16, Res2Str("hours")));

            /* CO2FAN accumulative operation time display hours */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 330);
            UpdateTextBlock(txtCO2FanAccumTime, string.Format("{0}{1}", ui16, Res2Str("hours")));

            /* HH1 accumulative operation time display hours */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 331);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", ui16, Res2Str("hours")));


            /* HH2 accumulative operation time display hours */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 332);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", ui16, Res2Str("hours")));

            /* Analog Output Setup */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 333);
            // Analog output assignment codes run from 0 to 13, and anything outside that range
            // shows "-". Code 11 uses a fixed, non-localized label. The same table is repeated for
            // AO2 to AO4, so a change to the codes must be made in all four places.
            if (ui16 == 0)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("cooling"));
            else if (ui16 == 1)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("heating"));
            else if (ui16 == 2)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("humidify"));
            else if (ui16 == 3)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("temper"));
            else if (ui16 == 4)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("humi"));
            else if (ui16 == 5)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("oa_damper"));
            else if (ui16 == 6)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("ea_damper"));
            else if (ui16 == 7)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("ra_damper"));
            else if (ui16 == 8)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("sa_damper"));
            else if (ui16 == 9)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_direct_prop"));
            else if (ui16 == 10)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_inverse_prop"));
            else if (ui16 == 11)
                UpdateTextBlock(txtSetupAO1Output, "CO₂REC");
            else if (ui16 == 12)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_damper"));
            else if (ui16 == 13)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO1Output, "-");

            // This is the same code table as AO1, applied to address 334.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 334);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("cooling"));
            else if (ui16 == 1)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("heating"));
            else if (ui16 == 2)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("humidify"));
            else if (ui16 == 3)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("temper"));
            else if (ui16 == 4)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("humi"));
            else if (ui16 == 5)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("oa_damper"));
            else if (ui16 == 6)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("ea_damper"));
            else if (ui16 == 7)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("ra_damper"));
            else if (ui16 == 8)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("sa_damper"));
            else if (ui16 == 9)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_direct_prop"));
            else if (ui16 == 10)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_inverse_prop"));
            else if (ui16 == 11)
                UpdateTextBlock(txtSetupAO2Output, "CO₂REC");
            else if (ui16 == 12)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_damper"));
            else if (ui16 == 13)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO2Output, "-");

            // This is the same code table as AO1, applied to address 335.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 335);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("cooling"));
            else if (ui16 == 1)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("heating"));
            else if (ui16 == 2)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("humidify"));
            else if (ui16 == 3)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("temper"));
            else if (ui16 == 4)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("humi"));
            else if (ui16 == 5)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("oa_damper"));
            else if (ui16 == 6)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("ea_damper"));
            else if (ui16 == 7)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("ra_damper"));
            else if (ui16 == 8)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("sa_damper"));
            else if (ui16 == 9)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_direct_prop"));
            else if (ui16 == 10)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_inverse_prop"));
            else if (ui16 == 11)
                UpdateTextBlock(txtSetupAO3Output, "CO₂REC");
            else if (ui16 == 12)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_damper"));
            else if (ui16 == 13)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO3Output, "-");

            // This is the same code table as AO1, applied to address 336.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 336);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("cooling"));
            else if (ui16 == 1)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("heating"));
            else if (ui16 == 2)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("humidify"));
            else if (ui16 == 3)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("temper"));
            else if (ui16 == 4)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("humi"));
            else if (ui16 == 5)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("oa_damper"));
            else if (ui16 == 6)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("ea_damper"));
            else if (ui16 == 7)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("ra_damper"));
            else if (ui16 == 8)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("sa_damper"));
            else if (ui16 == 9)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_direct_prop"));
            else if (ui16 == 10)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_inverse_prop"));
            else if (ui16 == 11)
                UpdateTextBlock(txtSetupAO4Output, "CO₂REC");
            else if (ui16 == 12)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_damper"));
            else if (ui16 == 13)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO4Output, "-");

            // Analog output corrections are signed whole percentages with no scaling, so -3 shows
            // as -3%.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 337);
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", i16));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 338);
            UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", i16));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 339);
            UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", i16));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 340);
            UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", i16));

            /* Data Record Setup */
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 341);
            // The recording limits are signed tenths, shown in ℃ for temperature and % for
            // humidity.
            UpdateTextBlock(txtSetupRecordTempLowerLimit, string.Format("{0:F1}℃", (i16 * 0.1)));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 342);
            UpdateTextBlock(txtSetupRecordTempUpperLimit, string.Format("{0:F1}℃", (i16 * 0.1)));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, string.Format("{0:F1}%", (i16 * 0.1)));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 344);
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, string.Format("{0:F1}%", (i16 * 0.1)));

            // Code 0 picks the "wl" resource and code 1 picks "dehumi".
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 345);
            if (ui16 == 0)
                tempStr = Res2Str("wl");
            else if (ui16 == 1)
                tempStr = Res2Str("dehumi");
            UpdateTextBlock(txtVariable, tempStr);

            // The same string is shown in both the variable field and the DO18 output setup field.
            UpdateTextBlock(txtSetupDO18Output, tempStr);

            // The alternation settings at addresses 347 to 349 share one mapping: 0 is sequential
            // switching, 1 is integral shift, and anything else shows "-".
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 347);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupCoolingAlternation, Res2Str("sequencial_switching"));
            else if (ui16 == 1)
                UpdateTextBlock(txtSetupCoolingAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupCoolingAlternation, "-");

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 348);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupHeatingAlternation, Res2Str("sequencial_switching"));
            else if (ui16 == 1)
                UpdateTextBlock(txtSetupHeatingAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupHeatingAlternation, "-");

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 349);
            if (ui16 == 0)
                UpdateTextBlock(txtSetupHumidAlternation, Res2Str("sequencial_switching"));
            else if (ui16 == 1)
                UpdateTextBlock(txtSetupHumidAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupHumidAlternation, "-");

            // Damper settings at addresses 353 to 356 are whole percentages read without their
            // high bit.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 353);
            UpdateTextBlock(txtSetupOADamper, string.Format("{0}%", ui16));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 354);
            UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", ui16));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
            UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", ui16));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
            UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", ui16));

            // When a monitoring sensor is unused, its live reading written earlier is replaced
            // with "-". This is why these checks must run after the monitoring values are filled
            // in.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 357);
            if (ui16 > 0)
                UpdateTextBlock(txtSetupMonitoring1Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring1Sensor, Res2Str("unused"));
                UpdateTextBlock(txtMonitoring1, "-");
            }

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 358);
            if (ui16 > 0)
                UpdateTextBlock(txtSetupMonitoring2Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring2Sensor, Res2Str("unused"));
                UpdateTextBlock(txtMonitoring2, "-");
            }

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 359);
            if (ui16 > 0)
                UpdateTextBlock(txtSetupMonitoring3Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring3Sensor, Res2Str("unused"));
                UpdateTextBlock(txtMonitoring3, "-");
            }

            // Correction values for the outdoor, exhaust and mixed sensors are signed tenths,
            // shown whether or not those sensors are enabled.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", (i16 * 0.1)));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", (i16 * 0.1)));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", (i16 * 0.1)));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", (i16 * 0.1)));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", (i16 * 0.1)));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", (i16 * 0.1)));

            /* CO2 Setup */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 373);
            // The CO₂ setpoint and deviation are unsigned ppm values; the correction below is
            // signed, so it can show negative offsets.
            UpdateTextBlock(txtSetupCO2, string.Format("{0}ppm", ui16));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 374);
            UpdateTextBlock(txtSetupCO2Deviation, string.Format("{0}ppm", ui16));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            UpdateTextBlock(txtSetupCO2Correction, string.Format("{0}ppm", i16));


            // The AI range limits for CO₂ are unsigned ppm values with no scaling.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 379);
            UpdateTextBlock(txtAIRangeSetupCO2LowerLimit, string.Format("{0}ppm", ui16));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 380);
            UpdateTextBlock(txtAIRangeSetupCO2UpperLimit, string.Format("{0}ppm", ui16));

            /* Elec. Temperature Monitoring Setup */
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 381);
            // Monitoring corrections are signed tenths in ℃.
            UpdateTextBlock(txtSetupMonitoring1Correction, string.Format("{0:F1}℃", (i16 * 0.1)));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 382);
            UpdateTextBlock(txtSetupMonitoring2Correction, string.Format("{0:F1}℃", (i16 * 0.1)));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 383);
            UpdateTextBlock(txtSetupMonitoring3Correction, string.Format("{0:F1}℃", (i16 * 0.1)));

            /* Defrost Setup Cycle */
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 384);
            // This value is scaled to tenths but formatted with a plain {0} instead of {0:F1}, so
            // its digits follow default double formatting rather than always showing one decimal.
            UpdateTextBlock(txtSetupDefrostTemperCorrection, string.Format("{0}℃", (i16 * 0.1)));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 385);
            // Zero means no defrost cycle; any other value is shown in hours.
            if (ui16 == 0)
                UpdateTextBlock(txtDefrostSetupCycle, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupCycle, string.Format("{0}{1}", ui16, Res2Str("hours")));

            /* Defrost Setup Time */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 386);
            UpdateTextBlock(txtDefrostSetupTime, string.Format("{0}{1}", ui16, Res2Str("minute")));

            /* Night Refresh Seup */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 388);
            // Only the value 1 enables night refresh; every other value is shown as unused.
            UpdateTextBlock(txtNightSetupUse, ui16 == 1 ? Res2Str("used") : Res2Str("unused"));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 389);
            UpdateTextBlock(txtNightSetupTemper, string.Format("{0:F1}℃", (i16 * 0.1)));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 390);
            // Night humidity is read as unsigned and scaled to tenths, so 550 shows as 55.0%.
            UpdateTextBlock(txtNightSetupHumid, string.Format("{0:F1}%", (ui16 * 0.1)));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 391);
            // The start and stop times are whole numbers labelled with the "hour2" resource, read
            // without their high bit.
            UpdateTextBlock(txtNightSetupStartTime, string.Format("{0}{1}", ui16, Res2Str("hour2")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 392);
            UpdateTextBlock(txtNightSetupStopTime, string.Format("{0}{1}", ui16, Res2Str("hour2")));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 394);
            // Zero means manual air-blow mode; any nonzero value means auto.
            UpdateTextBlock(txtSetupAirBlowOPMode, ui16 == 0 ? Res2Str("manual") : Res2Str("auto"));

            /* Defrost Setup Mode */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 395);
            // Defrost mode codes are 0 = fan, 1 = heater and 2 = fan plus heater. Other codes show
            // the literal text "unknown", which is not localized.
            if (ui16 == 0)
                tempStr = Res2Str("fan");
            else if (ui16 == 1)
                tempStr = Res2Str("heater");
            else if (ui16 == 2)
                tempStr = Res2Str("fan_heater");
            else
                tempStr = "unknown";
            UpdateTextBlock(txtDefrostSetupMode, tempStr);

            /* Defrost Setup airblow Delay */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 396);
            // Zero means unused; otherwise the air-blow delay is shown in seconds.
            UpdateTextBlock(txtDefrostSetupAirBlowDelay, ui16 == 0 ? Res2Str("unused") : string.Format("{0}{1}", ui16, Res2Str("sec")));

            /* Fan Setup Mode */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 398);
            // The fan proportional mode codes are 0 = cooling, 1 = heating and 2 = constant
            // temperature; anything else shows "-".
            if (ui16 == 0)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("cooling_mode"));
            else if (ui16 == 1)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("heating_mode"));
            else if (ui16 == 2)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("constant_temp_mode"));
            else
                UpdateTextBlock(txtFanPropSetupMode, "-");

            /* Fan Setup Running Min */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 399);
            // The daytime fan limits are whole percentages read without their high bit.
            UpdateTextBlock(txtFanPropSetupRunMin, string.Format("{0}%", ui16));

            /* Fan Setup Running Max */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 400);
            UpdateTextBlock(txtFanPropSetupRunMax, string.Format("{0}%", ui16));

            /* Defrost Setup Operation */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 401);
            // The defrost trigger codes are 0 = unused, 1 = cycle, 2 = compressor run time and 3 =
            // temperature. Other codes show the literal "unknown".
            if (ui16 == 0)
                tempStr = Res2Str("unused");
            else if (ui16 == 1)
                tempStr = Res2Str("cycle");
            else if (ui16 == 2)
                tempStr = Res2Str("comp_run_time");
            else if (ui16 == 3)
                tempStr = Res2Str("temper");
            else
                tempStr = "unknown";
            UpdateTextBlock(txtDefrostSetupOperation, tempStr);

            /* Defrost Setup Cooling Delay */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 402);
            // Zero means unused; otherwise the cooling delay after defrost is shown in seconds.
            UpdateTextBlock(txtDefrostSetupCoolingDelay, ui16 == 0 ? Res2Str("unused") : string.Format("{0}{1}", ui16, Res2Str("sec")));

            /* Defrost Setup Alarm Delay */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 403);
            // This delay is in minutes, unlike the second-based delays around it.
            UpdateTextBlock(txtDefrostSetupAlarmDelay, ui16 == 0 ? Res2Str("unused") : string.Format("{0}{1}", ui16, Res2Str("minute")));

            /* Lampsetup */
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 404);
            // Lamp codes are 0 = unused, 1 = manual and 2 = auto; anything else shows "-".
            if (ui16 == 0)
                UpdateTextBlock(txtSetupLamp, Res2Str("unused"));
            else if (ui16 == 1)
                UpdateTextBlock(txtSetupLamp, Res2Str("manual"));
            else if (ui16 == 2)
                UpdateTextBlock(txtSetupLamp, Res2Str("auto"));
            else
                UpdateTextBlock(txtSetupLamp, "-");

            /* Fan Setup Running Night Min */
            ui16 = Util.CalAddress.mGetConverterAddrToLowByte(data, 405);
            // The night fan limits come from the low-byte helper, not a 16-bit read, and are shown
            // as percentages.
            UpdateTextBlock(txtFanPropSetupRunNightMin, string.Format("{0}%", ui16));

            /* Fan Setup Running Night Max */
            ui16 = Util.CalAddress.mGetConverterAddrToLowByte(data, 406);
            UpdateTextBlock(txtFanPropSetupRunNightMax, string.Format("{0}%", ui16));

            /* Defrost Setup Temperature Start */
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 407);
            // The defrost start temperature is signed tenths, so -35 shows as -3.5℃.
            UpdateTextBlock(txtDefrostSetupDefrostStart, string.Format("{0:F1}℃", (i16 * 0.1)));

            /* CO₂ 반응모드 프로파일 구현 */
            /* CO₂ Setup */
            ui16 = Util.CalAddress.mGetConverterAddrToLowByte(data, 408);
            // The CO₂ proportional minimum and maximum also come from the low-byte helper and are
            // shown as percentages. After them, the readings gathered above are passed to
            // UpdateRealtimeGraph, with 0.0 for any sensor whose block was skipped.
            UpdateTextBlock(txtSetupCO2PropMin, string.Format("{0}%", ui16));

            ui16 = Util.CalAddress.mGetConverterAddrToLowByte(data, 409);
            UpdateTextBlock(txtSetupCO2PropMax, string.Format("{0}%", ui16));

            /* Graph */
            UpdateRealtimeGraph(curTemperatureValue, curRelatedHumidityValue, curCO2ValueValue
                , curOutdoorTempValue, curOutdoorHumidityValue, curExhaustTempValue
                , curExhaustHumidityValue, curMixTempValue, curMixHumidityValue, curDefrostTempValue);

            return;
        }
    }
}
