/*
 * Takes one raw register snapshot and paints it onto this detail view's indicators, state toggles
 * and text blocks. UpdateUI finds each register through Util.CalAddress, either as a byte position
 * it then masks bit by bit, or through the Int16/UInt16 helpers that return a whole value. Work
 * runs in a fixed order: output and status bits, the live temperature readings gated by their
 * enable bits, the pressures and outage countdown, warning bits, and then the long run of
 * configured setpoints, timers and counters. The live readings are also kept in locals, together
 * with a bitmask of which ones were read, and handed to UpdateRealtimeGraph as the last step, so
 * that call always sees the values from this same buffer.
 */
namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHP10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHP10 : BaseDetailView
    {
        /// <summary>
        /// Rewrites every control it touches on each call, so the view reflects only the latest
        /// buffer. Besides the null and empty checks there is no length check: a non-empty buffer
        /// too short for a position read below makes the array indexing throw
        /// IndexOutOfRangeException partway through, after some controls have already been updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null buffer leaves all controls as they were from the previous call.
            if (data == null)
                return;

            // An empty buffer is also ignored rather than indexed, because any index into it would
            // throw.
            if (data.Length == 0)
                return;

            var convData = new byte[2];
            short conv16;
            ushort convU16;
            // Each reading starts at 0.0, and a sensor whose enable bit is clear keeps that value
            // when it is passed to UpdateRealtimeGraph at the end.
            double condenseTemp = 0.0;
            double coilIn = 0.0;
            double coilOut = 0.0;
            double dischargeTemp = 0.0;
            double drh = 0.0;
            double hp = 0.0;
            double inhaleTemp = 0.0;
            double inj = 0.0;
            double lp = 0.0;
            double oatemp = 0.0;
            double phein = 0.0;
            double pheout = 0.0;
            double waterin = 0.0;
            double waterout = 0.0;
            // One bit per gated reading, set only when that reading was actually taken: 0x01 to
            // 0x08 for the four readings from addresses 213 to 216, and 0x10 to 0x400 for the
            // seven from 229 to 235. Reading 1 and 3 gives 0x05. It lets the graph tell a real 0.0
            // from a reading that was skipped.
            int usedTemp = 0;

            int pos;

            // pos is a byte index into data, and each flag register spans data[pos] and data[pos +
            // 1]. In this method the first eight flags of a register are always tested in data[pos
            // + 1] and any further flags in data[pos].
            pos = Util.CalAddress.mGetConverterAddressPos(207);
            // The same status byte is passed on every line with a different single-bit mask, so
            // one byte drives up to eight output indicators; the helper decides each indicator's
            // look from the masked bit.
            SetLEDForSystem(data[pos + 1], 0x01, imgOutputPump);
            SetLEDForSystem(data[pos + 1], 0x02, imgOutputFan1);
            SetLEDForSystem(data[pos + 1], 0x04, imgOutputFan2);
            SetLEDForSystem(data[pos + 1], 0x08, imgOutputComp);
            SetLEDForSystem(data[pos + 1], 0x10, imgOutputHeatStatus);
            SetLEDForSystem(data[pos + 1], 0x20, imgOutputCoolStatus);
            SetLEDForSystem(data[pos + 1], 0x40, imgOutputCoolHeatStatus);
            SetLEDForSystem(data[pos + 1], 0x80, imgOutput4way);


            // Only bits 0x01, 0x02, 0x04 and 0x80 of this byte are shown; the bits in between are
            // not read here.
            pos = Util.CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[pos + 1], 0x01, imgOutputINJ);
            SetLEDForSystem(data[pos + 1], 0x02, imgOutputDRH);
            SetLEDForSystem(data[pos + 1], 0x04, imgOutputCCH);
            SetLEDForSystem(data[pos + 1], 0x80, imgOutputAlarm);


            // Enable bits at address 334 decide which readings are read, displayed and counted in
            // usedTemp. The same bits are read again further down to label each sensor as used or
            // unused, so the two places stay consistent.
            pos = Util.CalAddress.mGetConverterAddressPos(334);
            if ((data[pos + 1] & 0x01) > 0)
            {
                // Raw values are signed tenths of a degree: a raw 235 becomes 23.5 and is shown as
                // "23.5℃", and a raw -52 becomes -5.2 and is shown as "-5.2℃".
                conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
                waterin = conv16 * 0.1;
                UpdateTextBlock(txtWaterIn, $"{waterin:F1}℃");
                usedTemp |= 0x01;
                // ShowMainValue is called on both branches, so a reading whose enable bit was
                // cleared since the last call is hidden again instead of keeping its old
                // visibility.
                ShowMainValue(rdefWaterIn, true);
            }
            else
            {
                ShowMainValue(rdefWaterIn, false);
            }

            if ((data[pos + 1] & 0x02) > 0)
            {
                conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
                waterout = conv16 * 0.1;
                UpdateTextBlock(txtWaterOut, $"{waterout:F1}℃");
                usedTemp |= 0x02;
                ShowMainValue(rdefWaterOut, true);
            }
            else
            {
                ShowMainValue(rdefWaterOut, false);
            }

            if ((data[pos + 1] & 0x04) > 0)
            {
                conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
                phein = conv16 * 0.1;
                UpdateTextBlock(txtPHEIn, $"{phein:F1}℃");
                usedTemp |= 0x04;
                ShowMainValue(rdefPHEIn, true);
            }
            else
            {
                ShowMainValue(rdefPHEIn, false);
            }

            if ((data[pos + 1] & 0x08) > 0)
            {
                conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
                pheout = conv16 * 0.1;
                UpdateTextBlock(txtPHEOut, $"{pheout:F1}℃");
                usedTemp |= 0x08;
                ShowMainValue(rdefPHEOut, true);
            }
            else
            {
                ShowMainValue(rdefPHEOut, false);
            }

            // From here on the enable bits come from data[pos], the other byte of register 334,
            // while the usedTemp bits keep counting upward from 0x10.
            if ((data[pos] & 0x01) > 0)
            {
                conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
                oatemp = conv16 * 0.1;
                UpdateTextBlock(txtOATemp, $"{oatemp:F1}℃");
                usedTemp |= 0x10;
                ShowMainValue(rdefOATemp, true);
            }
            else
            {
                ShowMainValue(rdefOATemp, false);
            }

            if ((data[pos] & 0x02) > 0)
            {
                conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
                dischargeTemp = conv16 * 0.1;
                UpdateTextBlock(txtDischargeTemp, $"{dischargeTemp:F1}℃");
                usedTemp |= 0x20;
                ShowMainValue(rdefDischargeTemp, true);
            }
            else
            {
                ShowMainValue(rdefDischargeTemp, false);
            }

            if ((data[pos] & 0x04) > 0)
            {
                conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
                inhaleTemp = conv16 * 0.1;
                UpdateTextBlock(txtInhaleTemp, $"{inhaleTemp:F1}℃");
                usedTemp |= 0x40;
                ShowMainValue(rdefInhaleTemp, true);
            }
            else
            {
                ShowMainValue(rdefInhaleTemp, false);
            }

            if ((data[pos] & 0x08) > 0)
            {
                conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
                condenseTemp = conv16 * 0.1;
                UpdateTextBlock(txtCondenseTemp, $"{condenseTemp:F1}℃");
                usedTemp |= 0x80;
                ShowMainValue(rdefCondenseTemp, true);
            }
            else
            {
                ShowMainValue(rdefCondenseTemp, false);
            }

            if ((data[pos] & 0x10) > 0)
            {
                conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
                coilIn = conv16 * 0.1;
                UpdateTextBlock(txtCoilIn, $"{coilIn:F1}℃");
                // usedTemp is an int, so bits above 0x80 fit; this is why the mask is not held in
                // a byte like the flag registers it is built from.
                usedTemp |= 0x100;
                ShowMainValue(rdefCoilIn, true);
            }
            else
            {
                ShowMainValue(rdefCoilIn, false);
            }

            if ((data[pos] & 0x20) > 0)
            {
                conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
                coilOut = conv16 * 0.1;
                UpdateTextBlock(txtCoilOut, $"{coilOut:F1}℃");
                usedTemp |= 0x200;
                ShowMainValue(rdefCoilOut, true);
            }
            else
            {
                ShowMainValue(rdefCoilOut, false);
            }

            // This is the last gated reading. Bit 0x80 of data[pos] is not used as a reading gate,
            // although it still gets a used/unused label below.
            if ((data[pos] & 0x40) > 0)
            {
                conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
                drh = conv16 * 0.1;
                UpdateTextBlock(txtDRH, $"{drh:F1}℃");
                usedTemp |= 0x400;
                ShowMainValue(rdefDRH, true);
            }
            else
            {
                ShowMainValue(rdefDRH, false);
            }


            // Both pressures are read and shown on every call with no enable bit, scaled from
            // tenths: a raw 182 becomes "18.2bar". They always reach the graph with their values.
            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
            hp = conv16 * 0.1;
            UpdateTextBlock(txtHP, $"{hp:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 240);
            lp = conv16 * 0.1;
            UpdateTextBlock(txtLP, $"{lp:F1}bar");


            // Addresses 250, 251 and 252 are checked in that order, and the first non-zero one is
            // shown as a seconds countdown; later ones are not read once one is found. For example
            // 0, 45, 10 shows "45" followed by the localized seconds suffix.
            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (convU16 > 0)
            {
                UpdateTextBlock(txtOutageRecovery, $"{convU16}{Res2Str("sec")}");
            }
            else
            {
                convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
                if (convU16 > 0)
                {
                    UpdateTextBlock(txtOutageRecovery, $"{convU16}{Res2Str("sec")}");
                }
                else
                {
                    convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
                    if (convU16 > 0)
                    {
                        UpdateTextBlock(txtOutageRecovery, $"{convU16}{Res2Str("sec")}");
                    }
                    else
                    {
                        // When all three are zero the text is cleared rather than showing "0", so
                        // an idle countdown leaves the field blank.
                        UpdateTextBlock(txtOutageRecovery, "");
                    }
                }
            }

            // Bit 0x01 of this byte is not read. Power and forced defrost are drawn by their own
            // image helpers, while cooling and heating are passed to UpdateState as plain booleans
            // taken from bits 0x04 and 0x08.
            pos = Util.CalAddress.mGetConverterAddressPos(297);
            SetImagePowerButton(imgPower, data[pos + 1], 0x02);
            UpdateState(stateCooling, (data[pos + 1] & 0x04) > 0);
            UpdateState(stateHeating, (data[pos + 1] & 0x08) > 0);
            SetImageDefrostButton(imgForcedDefrosting, data[pos + 1], 0x10);


            // Warning register with all sixteen bits in use: data[pos + 1] drives the first eight
            // warning LEDs and data[pos] the next eight.
            pos = Util.CalAddress.mGetConverterAddressPos(298);
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnPump);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnFan1);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnFan2);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnComp);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnWFS1);
            SetLEDForWarning(data[pos + 1], 0x20, imgWarnWFS2);
            SetLEDForWarning(data[pos + 1], 0x40, imgWarnRP);
            SetLEDForWarning(data[pos + 1], 0x80, imgWarnWaterOutLowTemp);
            SetLEDForWarning(data[pos], 0x01, imgWarnWaterOutHighTemp);
            SetLEDForWarning(data[pos], 0x02, imgWarnWaterInLowTemp);
            SetLEDForWarning(data[pos], 0x04, imgWarnWaterInHighTemp);
            SetLEDForWarning(data[pos], 0x08, imgWarnDefrostUnstable);
            SetLEDForWarning(data[pos], 0x10, imgWarnLPUnstable);
            SetLEDForWarning(data[pos], 0x20, imgWarnOAInhaleTempDiff);
            SetLEDForWarning(data[pos], 0x40, imgWarnDischargeTemp);
            SetLEDForWarning(data[pos], 0x80, imgWarnHP);


            // Only the two lowest bits of this register are shown.
            pos = Util.CalAddress.mGetConverterAddressPos(299);
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnLP);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnEmergencyHP);


            // Low byte bits map to indoor inputs 1 to 8 and high byte bits to outdoor inputs 1 to
            // 8, in bit order.
            pos = Util.CalAddress.mGetConverterAddressPos(300);
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnIndoorAI1);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnIndoorAI2);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnIndoorAI3);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnIndoorAI4);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnIndoorAI5);
            SetLEDForWarning(data[pos + 1], 0x20, imgWarnIndoorAI6);
            SetLEDForWarning(data[pos + 1], 0x40, imgWarnIndoorAI7);
            SetLEDForWarning(data[pos + 1], 0x80, imgWarnIndoorAI8);
            SetLEDForWarning(data[pos], 0x01, imgWarnOutdoorAI1);
            SetLEDForWarning(data[pos], 0x02, imgWarnOutdoorAI2);
            SetLEDForWarning(data[pos], 0x04, imgWarnOutdoorAI3);
            SetLEDForWarning(data[pos], 0x08, imgWarnOutdoorAI4);
            SetLEDForWarning(data[pos], 0x10, imgWarnOutdoorAI5);
            SetLEDForWarning(data[pos], 0x20, imgWarnOutdoorAI6);
            SetLEDForWarning(data[pos], 0x40, imgWarnOutdoorAI7);
            SetLEDForWarning(data[pos], 0x80, imgWarnOutdoorAI8);


            // Only the five lowest bits of data[pos + 1] are shown; data[pos] is not read for this
            // register.
            pos = Util.CalAddress.mGetConverterAddressPos(301);
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnHPSensor);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnLPSensor);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnPressureSensorComm);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnOutdoorUnitComm);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnPressureSensorCommUnstable);


            // Unlike the other registers, the mode is read with the IgnoreHighBit helper. Values
            // 0, 1 and 2 map to localized strings; anything else shows the literal "unknown",
            // which is not localized.
            convU16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 302);
            if (convU16 == 0)
                UpdateTextBlock(txtSetupOPMode, Res2Str("cooling"));
            else if (convU16 == 1)
                UpdateTextBlock(txtSetupOPMode, Res2Str("heating"));
            else if (convU16 == 2)
                UpdateTextBlock(txtSetupOPMode, Res2Str("cooling_heating"));
            else
                UpdateTextBlock(txtSetupOPMode, "unknown");

            // Signed setpoints in tenths of a degree, with no sentinel: a raw 0 is shown as
            // "0.0℃", not as unused.
            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 303);
            UpdateTextBlock(txtSetupHeatingTemper, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 304);
            UpdateTextBlock(txtSetupCoolingTemper, $"{conv16 * 0.1:F1}℃");

            // For these four timer setpoints, zero means the feature is off and is shown as the
            // localized "unused" text; any other value is shown as whole seconds with no scaling.
            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 306);
            if (convU16 == 0)
                UpdateTextBlock(txtSetupOutageRecovery, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupOutageRecovery, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
            if (convU16 == 0)
                UpdateTextBlock(txtSetupPumpStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpStopDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
            if (convU16 == 0)
                UpdateTextBlock(txtSetupRestartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRestartDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 309);
            if (convU16 == 0)
                UpdateTextBlock(txtSetup4waySwitchingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetup4waySwitchingDelay, $"{convU16}{Res2Str("sec")}");

            // Heating and cooling limits and deviations are signed tenths, always shown as a
            // value.
            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 310);
            UpdateTextBlock(txtSetupHeatingMax, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            UpdateTextBlock(txtSetupHeatingDev, $"{conv16 * 0.1:F1}℃");


            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            UpdateTextBlock(txtSetupCoolingMin, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            UpdateTextBlock(txtSetupCoolingDev, $"{conv16 * 0.1:F1}℃");

            // Three known codes map to localized strings; any other value shows the literal
            // "unknown".
            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
            if (convU16 == 0)
                UpdateTextBlock(txtSetupPumpRun, Res2Str("unused"));
            else if (convU16 == 1)
                UpdateTextBlock(txtSetupPumpRun, Res2Str("always2"));
            else if (convU16 == 2)
                UpdateTextBlock(txtSetupPumpRun, Res2Str("run"));
            else
                UpdateTextBlock(txtSetupPumpRun, "unknown");


            // These auxiliary temperatures are read unsigned, so they cannot display negative
            // values. Zero shows "unused", and otherwise a raw 150 shows "15.0℃". Each paired
            // deviation that follows is always shown, even when its temperature is unused.
            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
            if (convU16 == 0)
                UpdateTextBlock(txtAuxSetupINJTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAuxSetupINJTemp, $"{convU16 * 0.1:F1}℃");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(txtAuxSetupINJDev, $"{convU16 * 0.1:F1}℃");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
            if (convU16 == 0)
                UpdateTextBlock(txtAuxSetupDRHTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAuxSetupDRHTemp, $"{convU16 * 0.1:F1}℃");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(txtAuxSetupDRHDev, $"{convU16 * 0.1:F1}℃");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            if (convU16 == 0)
                UpdateTextBlock(txtAuxSetupCCHTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAuxSetupCCHTemp, $"{convU16 * 0.1:F1}℃");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateTextBlock(txtAuxSetupCCHDev, $"{convU16 * 0.1:F1}℃");


            // Suspend and operation times are shown in minutes, unscaled; the outside-air
            // temperature in between uses tenths like the other temperatures, and the temperature
            // difference at 323 has no "unused" case.
            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
            if (convU16 == 0)
                UpdateTextBlock(txtDefrostSetupSuspendTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupSuspendTime, $"{convU16}{Res2Str("minute")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            if (convU16 == 0)
                UpdateTextBlock(txtDefrostSetupOATemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupOATemp, $"{convU16 * 0.1:F1}℃");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtDefrostSetupOAInhaleTempDiff, $"{convU16 * 0.1:F1}℃");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            if (convU16 == 0)
                UpdateTextBlock(txtDefrostSetupOPTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupOPTime, $"{convU16}{Res2Str("minute")}");

            // Here the sentinel for "unused" is the signed raw value -11, not zero; any other
            // value is shown in tenths of a bar, so a raw 0 still shows "0.0bar" and a raw 35
            // shows "3.5bar".
            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 325);
            if (conv16 == -11)
                UpdateTextBlock(txtDefrostSetupFinHP, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupFinHP, $"{conv16 * 0.1:F1}bar");


            // The pressure setpoints at 326 and 330 use the same -11 sentinel. Their deviations at
            // 327 and 331 are always shown as tenths of a bar.
            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 326);
            if (conv16 == -11)
                UpdateTextBlock(txtAOSetupHeatingPressure, Res2Str("unused"));
            else
                UpdateTextBlock(txtAOSetupHeatingPressure, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 327);
            UpdateTextBlock(txtAOSetupHeatingPressureDev, $"{conv16 * 0.1:F1}bar");

            // Minimum and maximum proportions are whole percentages with no scaling, so a raw 40
            // shows "40%".
            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 328);
            UpdateTextBlock(txtAOSetupHeatingPropMin, $"{conv16}%");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
            UpdateTextBlock(txtAOSetupHeatingPropMax, $"{conv16}%");


            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 330);
            if (conv16 == -11)
                UpdateTextBlock(txtAOSetupCoolingProp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAOSetupCoolingProp, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 331);
            UpdateTextBlock(txtAOSetupCoolingPressureDev, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 332);
            UpdateTextBlock(txtAOSetupCoolingPropMin, $"{conv16}%");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 333);
            UpdateTextBlock(txtAOSetupCoolingPropMax, $"{conv16}%");


            // Same register and bit layout as the gate that controlled the live readings above,
            // now shown as text labels. All sixteen bits are labelled, including the outdoor
            // inputs that have no reading shown on this view.
            pos = Util.CalAddress.mGetConverterAddressPos(334);
            UpdateTextBlock(txtSensorSetupUseIndoorUnitAI1, (data[pos + 1] & 0x01) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseIndoorUnitAI2, (data[pos + 1] & 0x02) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseIndoorUnitAI3, (data[pos + 1] & 0x04) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseIndoorUnitAI4, (data[pos + 1] & 0x08) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseIndoorUnitAI5, (data[pos + 1] & 0x10) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseIndoorUnitAI6, (data[pos + 1] & 0x20) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseIndoorUnitAI7, (data[pos + 1] & 0x40) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseIndoorUnitAI8, (data[pos + 1] & 0x80) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseOutdoorUnitAI1, (data[pos] & 0x01) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseOutdoorUnitAI2, (data[pos] & 0x02) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseOutdoorUnitAI3, (data[pos] & 0x04) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseOutdoorUnitAI4, (data[pos] & 0x08) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseOutdoorUnitAI5, (data[pos] & 0x10) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseOutdoorUnitAI6, (data[pos] & 0x20) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseOutdoorUnitAI7, (data[pos] & 0x40) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseOutdoorUnitAI8, (data[pos] & 0x80) > 0 ? Res2Str("used") : Res2Str("unused"));


            // Calibration offsets are signed tenths with no "unused" case, so a raw -15 shows
            // "-1.5℃". Indoor offsets come from 335 to 338.
            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(txtSensorSetupCalIndoorUnitAI1, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(txtSensorSetupCalIndoorUnitAI2, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 337);
            UpdateTextBlock(txtSensorSetupCalIndoorUnitAI3, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 338);
            UpdateTextBlock(txtSensorSetupCalIndoorUnitAI4, $"{conv16 * 0.1:F1}℃");

            // Outdoor offsets run from 343 to 349, seven in total, which is one fewer than the
            // outdoor labels above.
            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            UpdateTextBlock(txtSensorSetupCalOutdoorUnitAI1, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 344);
            UpdateTextBlock(txtSensorSetupCalOutdoorUnitAI2, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 345);
            UpdateTextBlock(txtSensorSetupCalOutdoorUnitAI3, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 346);
            UpdateTextBlock(txtSensorSetupCalOutdoorUnitAI4, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 347);
            UpdateTextBlock(txtSensorSetupCalOutdoorUnitAI5, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 348);
            UpdateTextBlock(txtSensorSetupCalOutdoorUnitAI6, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 349);
            UpdateTextBlock(txtSensorSetupCalOutdoorUnitAI7, $"{conv16 * 0.1:F1}℃");


            // A set bit shows "N.C" and a clear bit shows "N.O". These strings are fixed and not
            // taken from resources. In data[pos] only bits 0x01 and 0x08 are read.
            pos = Util.CalAddress.mGetConverterAddressPos(351);
            UpdateTextBlock(txtCPSetupPump, (data[pos + 1] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupFan1, (data[pos + 1] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupFan2, (data[pos + 1] & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupComp, (data[pos + 1] & 0x08) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupWFS1, (data[pos + 1] & 0x10) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupWFS2, (data[pos + 1] & 0x20) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupRP, (data[pos + 1] & 0x40) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupDEF, (data[pos + 1] & 0x80) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupEmergencyHP, (data[pos] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupRemote, (data[pos] & 0x08) > 0 ? "N.C" : "N.O");


            // Each of these timers shows "unused" for zero and otherwise whole seconds. Addresses
            // 353 to 361 run in order, and the last one jumps to 364.
            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 353);
            if (convU16 == 0)
                UpdateTextBlock(txtISTSetupPump, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupPump, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 354);
            if (convU16 == 0)
                UpdateTextBlock(txtISTSetupFan1, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupFan1, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 355);
            if (convU16 == 0)
                UpdateTextBlock(txtISTSetupFan2, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupFan2, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 356);
            if (convU16 == 0)
                UpdateTextBlock(txtISTSetupComp, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupComp, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 357);
            if (convU16 == 0)
                UpdateTextBlock(txtISTSetupWFS1, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupWFS1, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 358);
            if (convU16 == 0)
                UpdateTextBlock(txtISTSetupWFS2, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupWFS2, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 359);
            if (convU16 == 0)
                UpdateTextBlock(txtISTSetupRP, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupRP, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 360);
            if (convU16 == 0)
                UpdateTextBlock(txtISTSetupDEF, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupDEF, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 361);
            if (convU16 == 0)
                UpdateTextBlock(txtISTSetupEmergencyHP, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupEmergencyHP, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 364);
            if (convU16 == 0)
                UpdateTextBlock(txtISTSetupRemote, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupRemote, $"{convU16}{Res2Str("sec")}");


            // Alarm thresholds are signed tenths of a degree, and zero means the alarm is off, so
            // an actual 0.0℃ threshold cannot be shown.
            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            if (conv16 == 0)
                UpdateTextBlock(txtAlarmSetupHeatingWaterOutLowTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupHeatingWaterOutLowTemp, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            if (conv16 == 0)
                UpdateTextBlock(txtAlarmSetupCoolingWaterOutHighTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupCoolingWaterOutHighTemp, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 373);
            if (conv16 == 0)
                UpdateTextBlock(txtAlarmSetupHeatingWaterInLowTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupHeatingWaterInLowTemp, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 374);
            if (conv16 == 0)
                UpdateTextBlock(txtAlarmSetupCoolingWaterInHighTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupCoolingWaterInHighTemp, $"{conv16 * 0.1:F1}℃");

            // These two thresholds are raw counts with a localized per-hour suffix and are not
            // scaled; zero again shows "unused".
            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            if (conv16 == 0)
                UpdateTextBlock(txtAlarmSetupDefrostUnstable, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupDefrostUnstable, $"{conv16}{Res2Str("count_per_hour")}");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 376);
            if (conv16 == 0)
                UpdateTextBlock(txtAlarmSetupLPUnstable, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupLPUnstable, $"{conv16}{Res2Str("count_per_hour")}");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 377);
            if (conv16 == 0)
                UpdateTextBlock(txtAlarmSetupOAInhaleTempDiff, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupOAInhaleTempDiff, $"{conv16 * 0.1:F1}℃");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 378);
            if (conv16 == 0)
                UpdateTextBlock(txtAlarmSetupDischargeHighTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupDischargeHighTemp, $"{conv16 * 0.1:F1}℃");


            // Accumulated run times and the defrost counter are unsigned raw values, always shown,
            // so zero appears as "0" followed by the unit rather than as unused.
            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 379);
            UpdateTextBlock(txtAccumEqpRun, $"{convU16}{Res2Str("hours")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 380);
            UpdateTextBlock(txtAccumFan1, $"{convU16}{Res2Str("hours")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 381);
            UpdateTextBlock(txtAccumFan2, $"{convU16}{Res2Str("hours")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 382);
            UpdateTextBlock(txtAccumComp, $"{convU16}{Res2Str("hours")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 383);
            UpdateTextBlock(txtAccumDefrost, $"{convU16}{Res2Str("count")}");


            // This block and the three that follow share one eleven-address layout, starting at
            // 391, 402, 413 and 424: three start delays where zero shows "unused", three stop
            // delays always shown in seconds, three pressures using the -11 sentinel, and two
            // deviations always shown in tenths of a bar.
            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 391);
            if (convU16 == 0)
                UpdateTextBlock(txtDCHSetupStatusStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCHSetupStatusStartDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 392);
            if (convU16 == 0)
                UpdateTextBlock(txtDCHSetupFanStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCHSetupFanStartDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 393);
            if (convU16 == 0)
                UpdateTextBlock(txtDCHSetupCompStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCHSetupCompStartDelay, $"{convU16}{Res2Str("sec")}");


            // Stop delays have no "unused" case, so zero is shown as "0" seconds.
            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 394);
            UpdateTextBlock(txtDCHSetupStatusStopDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 395);
            UpdateTextBlock(txtDCHSetupFanStopDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 396);
            UpdateTextBlock(txtDCHSetupCompStopDelay, $"{convU16}{Res2Str("sec")}");


            // As with the defrost and AO pressures, -11 marks "unused"; any other value, including
            // 0, is shown in tenths of a bar.
            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 397);
            if (conv16 == -11)
                UpdateTextBlock(txtDCHSetupHPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCHSetupHPS, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 398);
            if (conv16 == -11)
                UpdateTextBlock(txtDCHSetupHPC, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCHSetupHPC, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 399);
            if (conv16 == -11)
                UpdateTextBlock(txtDCHSetupLPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCHSetupLPS, $"{conv16 * 0.1:F1}bar");

            // Deviations are always shown, even when the pressure they belong to is unused.
            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 400);
            UpdateTextBlock(txtDCHSetupHPCDev, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 401);
            UpdateTextBlock(txtDCHSetupLPSDev, $"{conv16 * 0.1:F1}bar");


            // Same layout as the block at 391, shifted by eleven addresses.
            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 402);
            if (convU16 == 0)
                UpdateTextBlock(txtDCCSetupStatusStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCSetupStatusStartDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 403);
            if (convU16 == 0)
                UpdateTextBlock(txtDCCSetupFanStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCSetupFanStartDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 404);
            if (convU16 == 0)
                UpdateTextBlock(txtDCCSetupCompStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCSetupCompStartDelay, $"{convU16}{Res2Str("sec")}");


            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 405);
            UpdateTextBlock(txtDCCSetupStatusStopDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 406);
            UpdateTextBlock(txtDCCSetupFanStopDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 407);
            UpdateTextBlock(txtDCCSetupCompStopDelay, $"{convU16}{Res2Str("sec")}");


            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 408);
            if (conv16 == -11)
                UpdateTextBlock(txtDCCSetupHPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCSetupHPS, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 409);
            if (conv16 == -11)
                UpdateTextBlock(txtDCCSetupHPC, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCSetupHPC, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 410);
            if (conv16 == -11)
                UpdateTextBlock(txtDCCSetupLPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCSetupLPS, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 411);
            UpdateTextBlock(txtDCCSetupHPCDev, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 412);
            UpdateTextBlock(txtDCCSetupLPSDev, $"{conv16 * 0.1:F1}bar");


            // Same layout again, starting at 413.
            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 413);
            if (convU16 == 0)
                UpdateTextBlock(txtDCCHSetupStatusStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCHSetupStatusStartDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 414);
            if (convU16 == 0)
                UpdateTextBlock(txtDCCHSetupFanStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCHSetupFanStartDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 415);
            if (convU16 == 0)
                UpdateTextBlock(txtDCCHSetupCompStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCHSetupCompStartDelay, $"{convU16}{Res2Str("sec")}");


            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 416);
            UpdateTextBlock(txtDCCHSetupStatusStopDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 417);
            UpdateTextBlock(txtDCCHSetupFanStopDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 418);
            UpdateTextBlock(txtDCCHSetupCompStopDelay, $"{convU16}{Res2Str("sec")}");


            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 419);
            if (conv16 == -11)
                UpdateTextBlock(txtDCCHSetupHPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCHSetupHPS, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 420);
            if (conv16 == -11)
                UpdateTextBlock(txtDCCHSetupHPC, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCHSetupHPC, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 421);
            if (conv16 == -11)
                UpdateTextBlock(txtDCCHSetupLPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCHSetupLPS, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 422);
            UpdateTextBlock(txtDCCHSetupHPCDev, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 423);
            UpdateTextBlock(txtDCCHSetupLPSDev, $"{conv16 * 0.1:F1}bar");


            // Last block of the layout, starting at 424 and ending at 434.
            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 424);
            if (convU16 == 0)
                UpdateTextBlock(txtDCDefSetupStatusStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCDefSetupStatusStartDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 425);
            if (convU16 == 0)
                UpdateTextBlock(txtDCDefSetupFanStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCDefSetupFanStartDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 426);
            if (convU16 == 0)
                UpdateTextBlock(txtDCDefSetupCompStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCDefSetupCompStartDelay, $"{convU16}{Res2Str("sec")}");


            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 427);
            UpdateTextBlock(txtDCDefSetupStatusStopDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 428);
            UpdateTextBlock(txtDCDefSetupFanStopDelay, $"{convU16}{Res2Str("sec")}");

            convU16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 429);
            UpdateTextBlock(txtDCDefSetupCompStopDelay, $"{convU16}{Res2Str("sec")}");


            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 430);
            if (conv16 == -11)
                UpdateTextBlock(txtDCDefSetupHPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCDefSetupHPS, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 431);
            if (conv16 == -11)
                UpdateTextBlock(txtDCDefSetupHPC, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCDefSetupHPC, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 432);
            if (conv16 == -11)
                UpdateTextBlock(txtDCDefSetupLPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCDefSetupLPS, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 433);
            UpdateTextBlock(txtDCDefSetupHPCDev, $"{conv16 * 0.1:F1}bar");

            conv16 = Util.CalAddress.mGetConverterAddrToInt16(data, 434);
            UpdateTextBlock(txtDCDefSetupLPSDev, $"{conv16 * 0.1:F1}bar");

            // Passes the readings gathered above in the same order as their usedTemp bits,
            // followed by the two always-read pressures and the mask. Readings whose enable bit
            // was clear arrive as 0.0 with their mask bit unset.
            UpdateRealtimeGraph(waterin, waterout, phein, pheout, oatemp, dischargeTemp, inhaleTemp, condenseTemp, coilIn, coilOut, drh, hp, lp, usedTemp);
        }
    }
}
