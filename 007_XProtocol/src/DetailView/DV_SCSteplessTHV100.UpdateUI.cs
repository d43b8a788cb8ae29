/*
 * Decodes one raw byte frame read from a controller and pushes every value it holds onto this
 * detail view in a single pass. Each register address is turned into an array index by
 * AddressToIndex and then read in one of four ways: as bit flags, as one unsigned byte, as one
 * signed byte, or as a two-byte word. The results go to the view's text blocks, LEDs, mode borders
 * and visibility helpers. Three stop/delay flags are kept in class fields. The sensor-use bits and
 * the measured values gathered along the way go to UpdateRealtimeGraph, which is called last, once
 * they are complete.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using XControls;
using XLanguage;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCSteplessTHV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCSteplessTHV100 : BaseDetailView
    {
        /// <summary>
        /// Rebuilds the whole view from one frame. No value from an earlier call is used; only the
        /// bRunDelay, bRemoteStop and bHalonStop fields carry state out of the call. The array must
        /// reach every index that AddressToIndex returns for the addresses read here. A shorter
        /// non-empty array throws IndexOutOfRangeException partway through, after the controls
        /// before that point have already been updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null frame returns before any control is touched, so the view keeps showing the
            // previous frame's values.
            if (data == null) return;
            // An empty frame is ignored in the same way.
            if (data.Length == 0) return;

            // Scratch buffer shared by every two-byte decode below. Each decode fills it with the
            // byte at the register's index in slot 0 and the byte just before it in slot 1.
            // BitConverter reads in host byte order, so on a little-endian host such as x86/x64
            // the index byte is the low byte and the preceding byte is the high byte.
            byte[] tempByte = new byte[2];
            // Holds the signed 16-bit result of a two-byte decode. Temperatures, humidities,
            // pressures and calibration offsets are read this way, so they can be below zero.
            short sTemper;
            // Holds the unsigned 16-bit result used for countdowns, percentages, run-hour counters
            // and the discharge temperatures, which cannot be negative. They go up to 65535.
            ushort usTemper;

            // Despite its name, this is a general scratch string for every formatted label in the
            // method, not only the clock.
            string strTime;

            // These measured and set values start at 0 and each is overwritten exactly once by its
            // block below. They exist to carry the scaled numbers to the graph call at the end.
            double dTemperSV = 0;
            double dHumiSV = 0;
            double dTemperPV1 = 0;
            double dHumiPV2 = 0;
            double dTemperPV3 = 0;
            double dHumiPV4 = 0;
            double dDP1 = 0;
            double dDP2 = 0;
            double dAI1 = 0;
            // Holds single-byte fields reinterpreted as signed, so raw bytes 0x80–0xFF become −128
            // to −1. For example, 0xFB gives −5.
            sbyte cTemper;

            // Bit mask of the graph series to draw. Bits 0 and 1 are set from the start and never
            // cleared. The sensor-use blocks further down OR in bit 6 (discharge), bit 4 (DP1),
            // bit 5 (DP2), bit 2 (monitor 1) and bit 3 (monitor 2). With only discharge and DP1 in
            // use the mask becomes 3 | 0x40 | 0x10 = 0x53.
            byte byteUsedSensor = 3;

            // Holds an array index returned by AddressToIndex, not a register address. Two-byte
            // and two-byte-flag reads also touch nAddr − 1.
            int nAddr = 0;

            // The six clock bytes are stored out of display order. The year byte at 205 is an
            // offset added to 2000, and month, day, hour, minute and second come from 204, 203,
            // 200, 201 and 202. D2 pads single digits, so 5 prints as "05".
            strTime = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}",
                data[AddressToIndex(205)] + 2000,
                data[AddressToIndex(204)],
                data[AddressToIndex(203)],
                data[AddressToIndex(200)],
                data[AddressToIndex(201)],
                data[AddressToIndex(202)]
                );
            UpdateTextBlock(txtControllerClock, strTime);

            //block 207
            nAddr = AddressToIndex(207);
            // Each bit of this byte drives one output LED, from mask 0x01 up to 0x80. The whole
            // byte and a single mask are passed, so SetLEDForSystem decides on/off from that one
            // bit.
            SetLEDForSystem(data[nAddr], 0x01, imgOutputSupplyFan);
            SetLEDForSystem(data[nAddr], 0x02, imgOutputReturnFan);
            SetLEDForSystem(data[nAddr], 0x04, imgOutputCMAIN);
            SetLEDForSystem(data[nAddr], 0x08, imgOutputCY);
            SetLEDForSystem(data[nAddr], 0x10, imgOutputCD);
            SetLEDForSystem(data[nAddr], 0x20, imgOutputStartSV);
            SetLEDForSystem(data[nAddr], 0x40, imgOutputISV);
            SetLEDForSystem(data[nAddr], 0x80, imgOutputDSV);

            //block 208
            nAddr = AddressToIndex(208);            
            // The second output byte follows the same one-bit-per-LED layout, ending with the
            // first humidifier output at 0x80.
            SetLEDForSystem(data[nAddr], 0x01, imgOutputINJ);
            SetLEDForSystem(data[nAddr], 0x02, imgOutputLSV);
            SetLEDForSystem(data[nAddr], 0x04, imgOutputHeater1);
            SetLEDForSystem(data[nAddr], 0x08, imgOutputHeater2);
            SetLEDForSystem(data[nAddr], 0x10, imgOutputHeater3);
            SetLEDForSystem(data[nAddr], 0x20, imgOutputHeater4);
            SetLEDForSystem(data[nAddr], 0x40, imgOutputHeater5);
            SetLEDForSystem(data[nAddr], 0x80, imgOutputHumi1);
            
            //block 209
            nAddr = AddressToIndex(209);            
            // Only the low four bits of this byte are mapped to LEDs. Bits 0x10–0x80 are not shown
            // anywhere.
            SetLEDForSystem(data[nAddr], 0x01, imgOutputHumi2);
            SetLEDForSystem(data[nAddr], 0x02, imgOutputWaterLeak);
            SetLEDForSystem(data[nAddr], 0x04, imgOutputWaterSupply);
            SetLEDForSystem(data[nAddr], 0x08, imgOutputAlarm);

            //block 213
            nAddr = AddressToIndex(213);
            // Two-byte signed read: low byte from the index, high byte from the byte before it.
            // Bytes 0x00 then 0xF5 give 245, and 0xFF then 0x38 give −200.
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            // Values are sent as tenths, so the raw 245 above becomes 24.5 and prints as "24.5℃".
            // A raw −200 prints as "-20.0℃".
            dTemperSV = sTemper * 0.1;
            strTime = string.Format("{0:F1}℃", dTemperSV);
            UpdateTextBlock(txtKeyValue1, strTime);

            //block 214
            nAddr = AddressToIndex(214);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            dHumiSV = sTemper * 0.1;
            strTime = string.Format("{0:F1}%", dHumiSV);
            UpdateTextBlock(txtKeyValue2, strTime);

            //block 215
            nAddr = AddressToIndex(215);
            // The analog outputs are single unsigned bytes shown as whole percent with no scaling,
            // so any value from 0 to 255 is printed as it is.
            strTime = string.Format("{0}%", data[nAddr]);
            UpdateTextBlock(txtAO1, strTime);
            //block 216
            nAddr = AddressToIndex(216);
            strTime = string.Format("{0}%", data[nAddr]);
            UpdateTextBlock(txtAO2, strTime);
            //block 217
            nAddr = AddressToIndex(217);
            strTime = string.Format("{0}%", data[nAddr]);
            UpdateTextBlock(txtAO3, strTime);
            //block 218
            nAddr = AddressToIndex(218);
            strTime = string.Format("{0}%", data[nAddr]);
            UpdateTextBlock(txtAO4, strTime);

            //block 220
            nAddr = AddressToIndex(220);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            // AI1 shares the tenths scaling and the ℃ unit with the other temperatures. The same
            // number is drawn on the graph at the end.
            dAI1 = sTemper * 0.1;
            strTime = string.Format("{0:F1}℃", dAI1);
            UpdateTextBlock(txtKeyValue7, strTime);

            //block 222
            nAddr = AddressToIndex(222);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            // Pressure readings use the same signed tenths word, with bar as the unit. A raw 125
            // prints "12.5bar".
            dDP1 = sTemper * 0.1;
            strTime = string.Format("{0:F1}bar", dDP1);
            UpdateTextBlock(txtKeyValue8, strTime);

            //block 223
            nAddr = AddressToIndex(223);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            dDP2 = sTemper * 0.1;
            strTime = string.Format("{0:F1}bar", dDP2);
            UpdateTextBlock(txtKeyValue9, strTime);

            //block 224
            nAddr = AddressToIndex(224);
            // A nonzero step count shows the screw-step text with that count. Zero hides the text
            // block instead of printing "0", and the old text stays in it while it is hidden.
            if (data[nAddr] > 0)
            {
                strTime = string.Format("스크류 스텝 : {0}스텝", data[nAddr]);
                UpdateTextBlock(txtCompStep, strTime);
                ShowControl(txtCompStep, true);
            }
            else
                ShowControl(txtCompStep, false);

            //block 226
            nAddr = AddressToIndex(226);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            // Unsigned seconds left before the compressor may restart. The label is visible only
            // while the count is above zero, so a finished countdown disappears rather than
            // showing 0.
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            if (usTemper > 0)
            {
                strTime = string.Format("콤프 재기동까지 {0}초 남음", usTemper);
                UpdateTextBlock(txtCompRerun, strTime);
                ShowControl(txtCompRerun, true);
            }
            else
                ShowControl(txtCompRerun, false);


            //block 227
            nAddr = AddressToIndex(227);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            // Start countdown, handled the same way: it is shown only while it is nonzero.
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            if (usTemper > 0)
            {
                strTime = string.Format("시작까지 {0}초 남음", usTemper);
                UpdateTextBlock(txtTimeToStart, strTime);
                ShowControl(txtTimeToStart, true);
            }
            else
                ShowControl(txtTimeToStart, false);

            //block 228
            nAddr = AddressToIndex(228);
            // The increase flag is checked first, so when both 228 and 229 are nonzero only the
            // increase label appears. When both are zero the label is hidden.
            if (data[nAddr] > 0)
            {
                UpdateTextBlock(txtIncDecComp, "증가 콤프운전");
                ShowControl(txtIncDecComp, true);
            }
            else if (data[AddressToIndex(229)] > 0)
            {
                UpdateTextBlock(txtIncDecComp, "감소 콤프운전");
                ShowControl(txtIncDecComp, true);
            }
            else
            {
                ShowControl(txtIncDecComp, false);
            }

            //block 230
            nAddr = AddressToIndex(230);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            // The value read at 230 is shown in txtKeyValue3 and passed third to the graph.
            dTemperPV3 = sTemper * 0.1;
            strTime = string.Format("{0:F1}℃", dTemperPV3);
            UpdateTextBlock(txtKeyValue3, strTime);

            //block 231
            nAddr = AddressToIndex(231);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            dHumiPV4 = sTemper * 0.1;
            strTime = string.Format("{0:F1}%", dHumiPV4);
            UpdateTextBlock(txtKeyValue4, strTime);

            //block 232
            nAddr = AddressToIndex(232);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            // The value read at 232 is shown in txtKeyValue5 and passed fifth to the graph.
            dTemperPV1 = sTemper * 0.1;
            strTime = string.Format("{0:F1}℃", dTemperPV1);
            UpdateTextBlock(txtKeyValue5, strTime);

            //block 233
            nAddr = AddressToIndex(233);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            dHumiPV2 = sTemper * 0.1;
            strTime = string.Format("{0:F1}%", dHumiPV2);
            UpdateTextBlock(txtKeyValue6, strTime);

            //block 236
            nAddr = AddressToIndex(236);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            // The proportional outputs are unsigned words shown as plain percent with no tenths
            // scaling, so a raw 75 prints "75%".
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            strTime = string.Format("{0}%", usTemper);
            UpdateTextBlock(txtProportionCooling, strTime);

            //block 237
            nAddr = AddressToIndex(237);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            strTime = string.Format("{0}%", usTemper);
            UpdateTextBlock(txtProportionHeating, strTime);

            //block 238
            nAddr = AddressToIndex(238);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            strTime = string.Format("{0}%", usTemper);
            UpdateTextBlock(txtProportionHumi, strTime);

            //block 239
            nAddr = AddressToIndex(239);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            strTime = string.Format("{0}%", usTemper);
            UpdateTextBlock(txtProportionDH, strTime);

            //block 240
            nAddr = AddressToIndex(240);
            // The run-delay text is written only when one of these two bytes is nonzero. The stop
            // countdown at 240 is checked first, so when both are set the start countdown at 241
            // is not shown.
            if (data[nAddr] > 0 || data[AddressToIndex(241)] > 0)
            {
                if (data[nAddr] > 0)
                {
                    nAddr = AddressToIndex(240);
                    tempByte[0] = data[nAddr];
                    tempByte[1] = data[nAddr - 1];
                    // The full word is decoded for the seconds shown, while the branch above
                    // looked only at the byte at the index.
                    usTemper = BitConverter.ToUInt16(tempByte, 0);
                    strTime = string.Format("{0}초 후 운전 정지", usTemper);
                    UpdateTextBlock(txtRunDelay, strTime);
                }
                else if (data[AddressToIndex(241)] > 0)
                {
                    nAddr = AddressToIndex(241);
                    tempByte[0] = data[nAddr];
                    tempByte[1] = data[nAddr - 1];
                    usTemper = BitConverter.ToUInt16(tempByte, 0);
                    strTime = string.Format("{0}초 후 운전 시작", usTemper);
                    UpdateTextBlock(txtRunDelay, strTime);
                }
                // Stored in a field rather than a local, so the run-delay state outlives this
                // call. It is true whenever either countdown was written and false otherwise.
                bRunDelay = true;
            }
            else
                bRunDelay = false;

            nAddr = AddressToIndex(242);
            // Stop-state code: 1, 2 and 3 map onto the two flags like bit 0 and bit 1, so 3 sets
            // both.
            if (data[nAddr] == 1)     //remote stop
            {
                bRemoteStop = true;
                bHalonStop = false;
            }
            else if (data[nAddr] == 2) //halon stop
            {
                bRemoteStop = false;
                bHalonStop = true;
            }
            else if (data[nAddr] == 3)// remote and halon stop
            {
                bRemoteStop = true;
                bHalonStop = true;
            }
            else //running
            {
                bRemoteStop = false;
                bHalonStop = false;
            }


            //block 243
            nAddr = AddressToIndex(243);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            strTime = string.Format("{0}%", usTemper);
            UpdateTextBlock(txtProportionFan, strTime);

            //block 244
            nAddr = AddressToIndex(244);
            // Bit 0 of this byte drives the power button image, and bits 1–4 switch the cooling,
            // heating, humidifying and dehumidifying borders. A byte of 0x03 shows power on with
            // only cooling active.
            SetImagePowerButton(imgPower, data[nAddr], 0x01);
            SetHVACState(bdCooing, (data[nAddr] & 0x02) > 0);
            SetHVACState(bdHeating, (data[nAddr] & 0x04) > 0);
            SetHVACState(bdHumid, (data[nAddr] & 0x08) > 0);
            SetHVACState(bdDehumid, (data[nAddr] & 0x10) > 0);

            //block 245
            nAddr = AddressToIndex(245);
            // The warnings form a 16-bit flag word. The byte at the index carries the fan, sensor
            // and LP-unstable warnings, and the byte before it carries the temperature and
            // humidity sensor, compressor, pressure, heater and humidifier warnings. A value of
            // 0x04 in the earlier byte lights only the compressor warning.
            SetLEDForWarning(data[nAddr], 0x01, imgWarnSupplyFan);
            SetLEDForWarning(data[nAddr], 0x02, imgWarnReturnFan);
            SetLEDForWarning(data[nAddr], 0x04, imgWarnLPUnstable);
            SetLEDForWarning(data[nAddr], 0x08, imgWarnINT);
            SetLEDForWarning(data[nAddr], 0x10, imgWarnDischargeSensor);
            SetLEDForWarning(data[nAddr], 0x20, imgWarnAI2Sensor);
            SetLEDForWarning(data[nAddr], 0x40, imgWarnDP1Sensor);
            SetLEDForWarning(data[nAddr], 0x80, imgWarnDP2Sensor);
            SetLEDForWarning(data[nAddr - 1], 0x01, imgWarnTemperSensor);
            SetLEDForWarning(data[nAddr - 1], 0x02, imgWarnHumiSensor);
            SetLEDForWarning(data[nAddr - 1], 0x04, imgWarnComp);
            SetLEDForWarning(data[nAddr - 1], 0x08, imgWarnDischargeHighTemper);
            SetLEDForWarning(data[nAddr - 1], 0x10, imgWarnLP);
            SetLEDForWarning(data[nAddr - 1], 0x20, imgWarnHP);
            SetLEDForWarning(data[nAddr - 1], 0x40, imgWarnHeater);
            SetLEDForWarning(data[nAddr - 1], 0x80, imgWarnHumidifier);

            //block 246
            nAddr = AddressToIndex(246);
            // Second warning word with the same two-byte layout: water and limit alarms in the
            // index byte, pressure, monitoring-sensor, phase and mixed-humidity-sensor warnings in
            // the byte before it.
            SetLEDForWarning(data[nAddr], 0x01, imgWarnWaterleak);
            SetLEDForWarning(data[nAddr], 0x02, imgWarnWaterLevelSensor);
            SetLEDForWarning(data[nAddr], 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(data[nAddr], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[nAddr], 0x10, imgWarnHighTemper);
            SetLEDForWarning(data[nAddr], 0x20, imgWarnLowHumi);
            SetLEDForWarning(data[nAddr], 0x40, imgWarnHighHumi);
            SetLEDForWarning(data[nAddr], 0x80, imgWarnWaterSupply);
            SetLEDForWarning(data[nAddr - 1], 0x01, imgWarnDP1);
            SetLEDForWarning(data[nAddr - 1], 0x02, imgWarnDP2);
            SetLEDForWarning(data[nAddr - 1], 0x04, imgWarnMonitoring1TemperSensor);
            SetLEDForWarning(data[nAddr - 1], 0x08, imgWarnMonitoring1HumiSensor);
            SetLEDForWarning(data[nAddr - 1], 0x10, imgWarnMonitoring2TemperSensor);
            SetLEDForWarning(data[nAddr - 1], 0x20, imgWarnMonitoring2HumiSensor);
            SetLEDForWarning(data[nAddr - 1], 0x40, imgWarnReversePhase);
            SetLEDForWarning(data[nAddr - 1], 0x80, imgWarnMixHumiSensor);

            //block 248
            nAddr = AddressToIndex(248);
            // For these one-byte delay settings, 0 means the feature is off and is shown with the
            // localized "unused" string. Values 1–255 print as seconds.
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupParameterOutageRecovery, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupParameterOutageRecovery, string.Format("{0}초", data[nAddr]));


            //block 249
            nAddr = AddressToIndex(249);
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupParameterStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupParameterStopDelay, string.Format("{0}초", data[nAddr]));

            //block 250
            nAddr = AddressToIndex(250);
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupParameterCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupParameterCoolingDelay, string.Format("{0}초", data[nAddr]));
            //block 251
            nAddr = AddressToIndex(251);
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupParameterHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupParameterHeatingDelay, string.Format("{0}초", data[nAddr]));
            //block 252
            nAddr = AddressToIndex(252);
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupParameterHumiDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupParameterHumiDelay, string.Format("{0}초", data[nAddr]));
            
            //block 253
            nAddr = AddressToIndex(253);
            // This delay is a full unsigned word, so it can reach 65535 seconds. Zero still means
            // unused.
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            if (usTemper == 0)
                UpdateTextBlock(txtSetupParameterCompRerun, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupParameterCompRerun, string.Format("{0}초", usTemper));

            //block 254
            nAddr = AddressToIndex(254);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            // Raw −201 or lower, that is −20.1℃ and below, is treated as "unused". A raw −200
            // still prints "-20.0℃".
            if (sTemper <= -201)
                UpdateTextBlock(txtSetupWarnHighTemper, Res2Str("unused"));
            else
            {
                strTime = string.Format("{0:F1}℃", sTemper * 0.1);
                UpdateTextBlock(txtSetupWarnHighTemper, strTime);
            }

            //block 255
            nAddr = AddressToIndex(255);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            if (sTemper <= -201)
                UpdateTextBlock(txtSetupWarnLowTemper, Res2Str("unused"));
            else
            {
                strTime = string.Format("{0:F1}℃", sTemper * 0.1);
                UpdateTextBlock(txtSetupWarnLowTemper, strTime);
            }


            //block 256
            nAddr = AddressToIndex(256);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            // Humidity alarm limits of zero or less show "unused". A raw 1 prints "0.1%".
            if (sTemper <= 0)
                UpdateTextBlock(txtSetupWarnHighHumi, Res2Str("unused"));
            else
            {
                strTime = string.Format("{0:F1}%", sTemper * 0.1);
                UpdateTextBlock(txtSetupWarnHighHumi, strTime);
            }

            //block 257
            nAddr = AddressToIndex(257);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            if (sTemper <= 0)
                UpdateTextBlock(txtSetupWarnLowHumi, Res2Str("unused"));
            else
            {
                strTime = string.Format("{0:F1}%", sTemper * 0.1);
                UpdateTextBlock(txtSetupWarnLowHumi, strTime);
            }

            //block 258
            nAddr = AddressToIndex(258);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            // Any raw value of zero or below shows "unused", so a negative dehumidify stop
            // temperature is never displayed as a number.
            if(sTemper <=0)
                UpdateTextBlock(txtSetupParameterDHStopTemper, Res2Str("unused"));
            else
            {
                strTime = string.Format("{0:F1}℃", sTemper * 0.1);
                UpdateTextBlock(txtSetupParameterDHStopTemper, strTime);
            }

            //block 259
            nAddr = AddressToIndex(259);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);            
                // This setpoint has no "unused" value: every raw word, negative ones included, is
                // printed as tenths of a degree.
                strTime = string.Format("{0:F1}℃", sTemper * 0.1);
                UpdateTextBlock(txtSetupHHTemper, strTime);

            //block 260
            nAddr = AddressToIndex(260);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}%", sTemper * 0.1);
            UpdateTextBlock(txtSetupHHHumi, strTime);

            //block 261
            nAddr = AddressToIndex(261);
            // This deviation is one unsigned byte in tenths, so it ranges from 0.0 to 25.5. A raw
            // 15 prints "1.5℃".
            strTime = string.Format("{0:F1}℃", data[nAddr] * 0.1);
            UpdateTextBlock(txtSetupHHDeviation, strTime);

            //block 262
            nAddr = AddressToIndex(262);
            strTime = string.Format("{0:F1}%", data[nAddr] * 0.1);
            UpdateTextBlock(txtSetupHHDeviationHumi, strTime);

            //block 263
            nAddr = AddressToIndex(263);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}℃", sTemper * 0.1);
            UpdateTextBlock(txtSetupCoolingTemper, strTime);

            //block 264
            nAddr = AddressToIndex(264);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}%", sTemper * 0.1);
            UpdateTextBlock(txtSetupDHHumi, strTime);

            //block 265
            nAddr = AddressToIndex(265);
            // Mode codes are looked up one by one. Codes outside the listed cases print a literal
            // "Unknown" rather than a resource string, and case 1 here uses fixed Korean text
            // instead of Res2Str.
            switch (data[nAddr])
            {
                case 0:
                    UpdateTextBlock(txtSetupOSCoolingStep, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtSetupOSCoolingStep, "스텝");
                    break;
                case 2:
                    UpdateTextBlock(txtSetupOSCoolingStep, Res2Str("direct_prop"));
                    break;
                case 3:
                    UpdateTextBlock(txtSetupOSCoolingStep, Res2Str("inverse_prop"));
                    break;
                default:
                    UpdateTextBlock(txtSetupOSCoolingStep, "Unknown");
                    break;
            }
            //block 266
            nAddr = AddressToIndex(266);
            switch (data[nAddr])
            {
                case 0:
                    UpdateTextBlock(txtSetupOSDHType, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtSetupOSDHType, Res2Str("cooling"));
                    break;
                case 2:
                    UpdateTextBlock(txtSetupOSDHType, Res2Str("heating"));
                    break;
                default:
                    UpdateTextBlock(txtSetupOSDHType, "Unknown");
                    break;
            }
            //block 267
            nAddr = AddressToIndex(267);
            // Heating accepts codes 0–7: 0 is unused, 1–5 are step counts (5 as fixed text) and
            // 6–7 are direct or inverse proportional control.
            switch (data[nAddr])
            {
                case 0:
                    UpdateTextBlock(txtSetupOSHeatingStep, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtSetupOSHeatingStep, Res2Str("step1"));
                    break;
                case 2:
                    UpdateTextBlock(txtSetupOSHeatingStep, Res2Str("step2"));
                    break;
                case 3:
                    UpdateTextBlock(txtSetupOSHeatingStep, Res2Str("step3"));
                    break;
                case 4:
                    UpdateTextBlock(txtSetupOSHeatingStep, Res2Str("step4"));
                    break;
                case 5:
                    UpdateTextBlock(txtSetupOSHeatingStep, "5스텝");
                    break;
                case 6:
                    UpdateTextBlock(txtSetupOSHeatingStep, Res2Str("direct_prop"));
                    break;
                case 7:
                    UpdateTextBlock(txtSetupOSHeatingStep, Res2Str("inverse_prop"));
                    break;

                default:
                    UpdateTextBlock(txtSetupOSHeatingStep, "Unknown");
                    break;
            }
            //block 268
            nAddr = AddressToIndex(268);
            // The humidifier codes use a different table from heating: 3 and 4 select direct and
            // inverse proportional control, not steps 3 and 4.
            switch (data[nAddr])
            {
                case 0:
                    UpdateTextBlock(txtSetupOSHumiStep, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtSetupOSHumiStep, Res2Str("step1"));
                    break;
                case 2:
                    UpdateTextBlock(txtSetupOSHumiStep, Res2Str("step2"));
                    break;
                case 3:
                    UpdateTextBlock(txtSetupOSHumiStep, Res2Str("direct_prop"));
                    break;
                case 4:
                    UpdateTextBlock(txtSetupOSHumiStep, Res2Str("inverse_prop"));
                    break;
                default:
                    UpdateTextBlock(txtSetupOSHumiStep, "Unknown");
                    break;
            }
            //block 269
            nAddr = AddressToIndex(269);
            switch (data[nAddr])
            {
                case 0:
                    UpdateTextBlock(txtSetupOSHumiOnCooling, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtSetupOSHumiOnCooling, Res2Str("used"));
                    break;
                default:
                    UpdateTextBlock(txtSetupOSHumiOnCooling, "Unknown");
                    break;
            }


            //block 292
            nAddr = AddressToIndex(292);
            // A set bit shows "N.C" and a clear bit shows "N.O". The compressor reads bit 3 and LP
            // reads bit 2, so the labels do not follow bit order here.
            UpdateTextBlock(txtCPSupplyFan, ((data[nAddr] & (1 << 0)) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPReturnFan, ((data[nAddr] & (1 << 1)) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp, ((data[nAddr] & (1 << 3)) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPLP, ((data[nAddr] & (1 << 2)) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHP, ((data[nAddr] & (1 << 4)) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPINT, ((data[nAddr] & (1 << 5)) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPRP, ((data[nAddr] & (1 << 6)) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHeating, ((data[nAddr] & (1 << 7)) > 0) ? "N.C" : "N.O");

            // From the byte before the index only bits 0, 1 and 4 are shown (humidifier, halon,
            // remote). Bits 2, 3 and 5–7 of that byte are not displayed.
            UpdateTextBlock(txtCPHumi, ((data[nAddr - 1] & (1 << 0)) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHalon, ((data[nAddr - 1] & (1 << 1)) > 0) ? "N.C" : "N.O");

            UpdateTextBlock(txtCPRemote, ((data[nAddr - 1] & (1 << 4)) > 0) ? "N.C" : "N.O");

            //block 294
            nAddr = AddressToIndex(294);
            // Each alarm-delay setting from 294 to 306 is one byte: 0 shows "unused" and 1–255
            // print as seconds. The addresses between them that are skipped here are not read.
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupWarnSF, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWarnSF, string.Format("{0}초", data[nAddr]));

            //block 295
            nAddr = AddressToIndex(295);
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupWarnRF, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWarnRF, string.Format("{0}초", data[nAddr]));

            //block 296
            nAddr = AddressToIndex(296);
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupWarnComp, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWarnComp, string.Format("{0}초", data[nAddr]));

            //block 297
            nAddr = AddressToIndex(297);
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupWarnLP, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWarnLP, string.Format("{0}초", data[nAddr]));

            //block 298
            nAddr = AddressToIndex(298);
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupWarnHP, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWarnHP, string.Format("{0}초", data[nAddr]));

            //block 299
            nAddr = AddressToIndex(299);
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupWarnINT, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWarnINT, string.Format("{0}초", data[nAddr]));

            //block 300
            nAddr = AddressToIndex(300);
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupWarnRP, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWarnRP, string.Format("{0}초", data[nAddr]));

            //block 301
            nAddr = AddressToIndex(301);
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupWarnHeating, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWarnHeating, string.Format("{0}초", data[nAddr]));

            //block 302
            nAddr = AddressToIndex(302);
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupWarnHumi, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWarnHumi, string.Format("{0}초", data[nAddr]));

            //block 303
            nAddr = AddressToIndex(303);
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupWarnHaron, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWarnHaron, string.Format("{0}초", data[nAddr]));

            //block 306
            nAddr = AddressToIndex(306);
            if (data[nAddr] == 0)
                UpdateTextBlock(txtSetupWarnRemote, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWarnRemote, string.Format("{0}초", data[nAddr]));

            //block 312
            nAddr = AddressToIndex(312);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            // Calibration offsets are signed tenths, so they can be negative. A raw −5 prints
            // "-0.5℃".
            strTime = string.Format("{0:F1}℃", sTemper * 0.1);
            UpdateTextBlock(txtSetupSensorCalControlTemper, strTime);

            //block 313
            nAddr = AddressToIndex(313);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}%", sTemper * 0.1);
            UpdateTextBlock(txtSetupSensorCalControlHumi, strTime);

            //block 314
            nAddr = AddressToIndex(314);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            // The run-time counters are unsigned words in whole hours, so they top out at 65535
            // hours.
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            strTime = string.Format("{0}시간", usTemper);
            UpdateTextBlock(txtATCMain, strTime);


            //block 318
            nAddr = AddressToIndex(318);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            strTime = string.Format("{0}시간", usTemper);
            UpdateTextBlock(txtATRH1, strTime);

            //block 319
            nAddr = AddressToIndex(319);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            strTime = string.Format("{0}시간", usTemper);
            UpdateTextBlock(txtATRH2, strTime);

            //block 320
            nAddr = AddressToIndex(320);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            strTime = string.Format("{0}시간", usTemper);
            UpdateTextBlock(txtATRH3, strTime);

            //block 321
            nAddr = AddressToIndex(321);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            strTime = string.Format("{0}시간", usTemper);
            UpdateTextBlock(txtATRH4, strTime);

            //block 322
            nAddr = AddressToIndex(322);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            strTime = string.Format("{0}시간", usTemper);
            UpdateTextBlock(txtATRH5, strTime);

            //block 323
            nAddr = AddressToIndex(323);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            strTime = string.Format("{0}시간", usTemper);
            UpdateTextBlock(txtATHH1, strTime);

            //block 324
            nAddr = AddressToIndex(324);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            strTime = string.Format("{0}시간", usTemper);
            UpdateTextBlock(txtATHH2, strTime);

            //block 325
            nAddr = AddressToIndex(325);
            // GetAOType is evaluated twice for the same byte: once for the settings label and once
            // for the title next to the live percentage, where " : " is appended.
            UpdateTextBlock(txtSetupAO1, GetAOType(data[nAddr]));
            UpdateTextBlock(txtAO1Title, GetAOType(data[nAddr]) + " : ");

            //block 326
            nAddr = AddressToIndex(326);
            UpdateTextBlock(txtSetupAO2, GetAOType(data[nAddr]));
            UpdateTextBlock(txtAO2Title, GetAOType(data[nAddr]) + " : ");

            //block 327
            nAddr = AddressToIndex(327);
            UpdateTextBlock(txtSetupAO3, GetAOType(data[nAddr]));
            UpdateTextBlock(txtAO3Title, GetAOType(data[nAddr]) + " : ");

            //block 328
            nAddr = AddressToIndex(328);
            UpdateTextBlock(txtSetupAO4, GetAOType(data[nAddr]));
            UpdateTextBlock(txtAO4Title, GetAOType(data[nAddr]) + " : ");

            //block 329
            nAddr = AddressToIndex(329);
            // The calibration byte is cast to sbyte, so values above 127 wrap to negative. 0xFB
            // prints "-5%".
            strTime = string.Format("{0}%", (sbyte)(data[nAddr]));
            UpdateTextBlock(txtSetupAO1Cal, strTime);

            //block 330
            nAddr = AddressToIndex(330);
            strTime = string.Format("{0}%", (sbyte)(data[nAddr]));
            UpdateTextBlock(txtSetupAO2Cal, strTime);

            //block 331
            nAddr = AddressToIndex(331);
            strTime = string.Format("{0}%", (sbyte)(data[nAddr]));
            UpdateTextBlock(txtSetupAO3Cal, strTime);

            //block 332
            nAddr = AddressToIndex(332);
            strTime = string.Format("{0}%", (sbyte)(data[nAddr]));
            UpdateTextBlock(txtSetupAO4Cal, strTime);

            //block 333
            nAddr = AddressToIndex(333);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            // The record limits are signed tenths without an "unused" value, so a limit of zero
            // prints "0.0℃".
            strTime = string.Format("{0:F1}℃", sTemper * 0.1);
            UpdateTextBlock(txtSetupRecordInOutControlTemperLowerLimit, strTime);

            //block 334
            nAddr = AddressToIndex(334);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}℃", sTemper * 0.1);
            UpdateTextBlock(txtSetupRecordInOutControlTemperUpperLimit, strTime);

            //block 335
            nAddr = AddressToIndex(335);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}%", sTemper * 0.1);
            UpdateTextBlock(txtSetupRecordInOutControlHumiLowerLimit, strTime);

            //block 336
            nAddr = AddressToIndex(336);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}%", sTemper * 0.1);
            UpdateTextBlock(txtSetupRecordInOutControlHumiUpperLimit, strTime);

            //block 337
            nAddr = AddressToIndex(337);
            // Only codes 0 and 1 are named for this output's function. Any other code prints
            // "Unknown".
            switch (data[nAddr])
            {
                case 0:
                    UpdateTextBlock(txtSetupOSDO18, Res2Str("wl"));
                    break;
                case 1:
                    UpdateTextBlock(txtSetupOSDO18, Res2Str("dehumi"));
                    break;
                default:
                    UpdateTextBlock(txtSetupOSDO18, "Unknown");
                    break;
            }
            
            //block 340
            nAddr = AddressToIndex(340);
            // Switching order codes: 0 is sequential and 1 is by runtime. The humidifier block
            // below uses the same table.
            switch (data[nAddr])
            {
                case 0:
                    UpdateTextBlock(txtSetupOSHeatingSwitching, Res2Str("sequencial"));
                    break;
                case 1:
                    UpdateTextBlock(txtSetupOSHeatingSwitching, Res2Str("runtime"));
                    break;
                default:
                    UpdateTextBlock(txtSetupOSHeatingSwitching, "Unknown");
                    break;
            }
            //block 341
            nAddr = AddressToIndex(341);
            switch (data[nAddr])
            {
                case 0:
                    UpdateTextBlock(txtSetupOSHumiSwitching, Res2Str("sequencial"));
                    break;
                case 1:
                    UpdateTextBlock(txtSetupOSHumiSwitching, Res2Str("runtime"));
                    break;
                default:
                    UpdateTextBlock(txtSetupOSHumiSwitching, "Unknown");
                    break;
            }

            //block 345
            nAddr = AddressToIndex(345);
            // The damper positions are single bytes shown as whole percent with no scaling.
            strTime = string.Format("{0}%", data[nAddr]);
            UpdateTextBlock(txtSetupDamperOutputOA, strTime);

            //block 346
            nAddr = AddressToIndex(346);
            strTime = string.Format("{0}%", data[nAddr]);
            UpdateTextBlock(txtSetupDamperOutputRA, strTime);

            //block 347
            nAddr = AddressToIndex(347);
            strTime = string.Format("{0}%", data[nAddr]);
            UpdateTextBlock(txtSetupDamperOutputEA, strTime);

            //block 348
            nAddr = AddressToIndex(348);
            strTime = string.Format("{0}%", data[nAddr]);
            UpdateTextBlock(txtSetupDamperOutputSA, strTime);

            //block 349
            nAddr = AddressToIndex(349);
            // A nonzero flag marks the discharge sensor as in use. That shows its row through
            // ShowKeyValue and ORs bit 6 into the graph mask. When the flag is zero the row is
            // hidden and the bit stays clear.
            if (data[nAddr] > 0)
            {
                UpdateTextBlock(txtSetupSensorUseDischage, Res2Str("used"));
                ShowKeyValue(rdefDischarge, true);
                byteUsedSensor |= 1 << 6;
            }
            else
            {
                UpdateTextBlock(txtSetupSensorUseDischage, Res2Str("unused"));
                ShowKeyValue(rdefDischarge, false);
            }

            //block 351
            nAddr = AddressToIndex(351);
            // DP1 in use shows its row and adds bit 4 (0x10) to the graph mask.
            if (data[nAddr] > 0)
            {
                UpdateTextBlock(txtSetupSensorUseDP1, Res2Str("used"));
                ShowKeyValue(rdefDP1, true);
                byteUsedSensor |= 1 << 4;
            }
            else
            {
                UpdateTextBlock(txtSetupSensorUseDP1, Res2Str("unused"));
                ShowKeyValue(rdefDP1, false);
            }

            //block 352
            nAddr = AddressToIndex(352);
            // DP2 in use shows its row and adds bit 5 (0x20).
            if (data[nAddr] > 0)
            {
                UpdateTextBlock(txtSetupSensorUseDP2, Res2Str("used"));
                ShowKeyValue(rdefDP2, true);
                byteUsedSensor |= 1 << 5;
            }
            else
            {
                UpdateTextBlock(txtSetupSensorUseDP2, Res2Str("unused"));
                ShowKeyValue(rdefDP2, false);
            }

            //block 353
            nAddr = AddressToIndex(353);
            // Monitor 1 in use shows its row and adds bit 2 (0x04).
            if (data[nAddr] > 0)
            {
                UpdateTextBlock(txtSetupSensorUseMonitor1, Res2Str("used"));
                ShowKeyValue(rdefMonitor1, true);
                byteUsedSensor |= 1 << 2;
            }
            else
            {
                UpdateTextBlock(txtSetupSensorUseMonitor1, Res2Str("unused"));
                ShowKeyValue(rdefMonitor1, false);
            }

            //block 354
            nAddr = AddressToIndex(354);
            // Monitor 2 in use shows its row and adds bit 3 (0x08). All five sensor bits are
            // settled at this point, before the graph call at the end of the method.
            if (data[nAddr] > 0)
            {
                UpdateTextBlock(txtSetupSensorUseMonitor2, Res2Str("used"));
                ShowKeyValue(rdefMonitor2, true);
                byteUsedSensor |= 1 << 3;
            }
            else
            {
                UpdateTextBlock(txtSetupSensorUseMonitor2, Res2Str("unused"));
                ShowKeyValue(rdefMonitor2, false);
            }

            //block 356
            nAddr = AddressToIndex(356);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}℃", sTemper * 0.1);
            UpdateTextBlock(txtSetupSensorCalMonitor1Temper, strTime);

            //block 357
            nAddr = AddressToIndex(357);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}%", sTemper * 0.1);
            UpdateTextBlock(txtSetupSensorCalMonitor1Humi, strTime);

            //block 358
            nAddr = AddressToIndex(358);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}℃", sTemper * 0.1);
            UpdateTextBlock(txtSetupSensorCalMonitor2Temper, strTime);

            //block 359
            nAddr = AddressToIndex(359);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}%", sTemper * 0.1);
            UpdateTextBlock(txtSetupSensorCalMonitor2Humi, strTime);

            //block 360
            nAddr = AddressToIndex(360);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            // For pressure alarms, raw −11 or lower (−1.1 bar and below) means unused. A raw −10
            // still prints "-1.0bar".
            if (sTemper <= -11)
                UpdateTextBlock(txtSetupWarnDP1, Res2Str("unused"));
            else
            {
                strTime = string.Format("{0:F1}bar", sTemper * 0.1);
                UpdateTextBlock(txtSetupWarnDP1, strTime);
            }

            //block 361
            nAddr = AddressToIndex(361);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            if (sTemper <= -11)
                UpdateTextBlock(txtSetupWarnDP2, Res2Str("unused"));
            else
            {
                strTime = string.Format("{0:F1}bar", sTemper * 0.1);
                UpdateTextBlock(txtSetupWarnDP2, strTime);
            }

            //block 365
            nAddr = AddressToIndex(365);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            // The pressure range limits have no "unused" value: each raw word is printed as signed
            // tenths of a bar.
            strTime = string.Format("{0:F1}bar", sTemper * 0.1);
            UpdateTextBlock(txtSetupDP1LowerLimit, strTime);
            //block 366
            nAddr = AddressToIndex(366);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}bar", sTemper * 0.1);
            UpdateTextBlock(txtSetupDP1UpperLimit, strTime);
            //block 367
            nAddr = AddressToIndex(367);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}bar", sTemper * 0.1);
            UpdateTextBlock(txtSetupDP2LowerLimit, strTime);
            //block 368
            nAddr = AddressToIndex(368);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}bar", sTemper * 0.1);
            UpdateTextBlock(txtSetupDP2UpperLimit, strTime);

            //block 369
            nAddr = AddressToIndex(369);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}℃", sTemper * 0.1);
            UpdateTextBlock(txtSetupSensorCalDischargeTemper, strTime);

            //block 371
            nAddr = AddressToIndex(371);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}bar", sTemper * 0.1);
            UpdateTextBlock(txtSetupSensorCalDP1, strTime);

            //block 372
            nAddr = AddressToIndex(372);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            strTime = string.Format("{0:F1}bar", sTemper * 0.1);
            UpdateTextBlock(txtSetupSensorCalDP2, strTime);

            //block 373
            nAddr = AddressToIndex(373);
            sTemper = BitConverter.ToInt16(tempByte, 0);
            // The count shown as a number of times is the single byte at the index. Zero shows
            // "unused".
            if (data[nAddr] > 0)
            {
                strTime = string.Format("{0}회", data[nAddr]);
                UpdateTextBlock(txtSetupWarnLPUnstable, strTime);
            }
            else
            {
                UpdateTextBlock(txtSetupWarnLPUnstable, Res2Str("unused"));                
            }

            //block 374
            nAddr = AddressToIndex(374);
            // The fan proportion is one unsigned byte shown as whole percent.
            strTime = string.Format("{0}%", data[nAddr]);
            UpdateTextBlock(txtSetupDamperOutputFanProportion, strTime);

            //block 375
            nAddr = AddressToIndex(375);
            // Zero shows "unused", and 1–255 print as seconds, as with the other one-byte delays.
            if (data[nAddr] > 0)
            {
                strTime = string.Format("{0}초", data[nAddr]);
                UpdateTextBlock(txtSetupParameterDamperDelay, strTime);
            }
            else
            {
                UpdateTextBlock(txtSetupParameterDamperDelay, Res2Str("unused"));
            }

            //block 376
            nAddr = AddressToIndex(376);
            // The run type sets both its own label and the title of the switching-time row, so the
            // two always agree. An unrecognized code sets both to "Unknown".
            if (data[nAddr] == 0)
            {
                UpdateTextBlock(txtSetupCompRunType, "Y-D방식");
                UpdateTextBlock(txtSetupCompYDSwitchingTimeTitle, "Y-D 전환시간");
            }
            else if (data[nAddr] == 1)
            {
                UpdateTextBlock(txtSetupCompRunType, "PW방식");
                UpdateTextBlock(txtSetupCompYDSwitchingTimeTitle, "PW 전환시간");
            }
            else
            {
                UpdateTextBlock(txtSetupCompRunType, "Unknown");
                UpdateTextBlock(txtSetupCompYDSwitchingTimeTitle, "Unknown");
            }

            //block 377
            nAddr = AddressToIndex(377);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            sTemper = BitConverter.ToInt16(tempByte, 0);
            // Switching time is a signed word in tenths of a second. A raw 35 prints "3.5초".
            strTime = string.Format("{0:F1}초", sTemper * 0.1);
            UpdateTextBlock(txtSetupCompYDSwitchingTime, strTime);

            //block 378
            nAddr = AddressToIndex(378);
            if (data[nAddr] > 0)
            {
                strTime = string.Format("{0}초", data[nAddr]);
                UpdateTextBlock(txtSetupCompStartMaintain, strTime);
            }
            else
            {
                UpdateTextBlock(txtSetupCompStartMaintain, Res2Str("unused"));
            }

            //block 379
            nAddr = AddressToIndex(379);
            // A nonzero flag shows fixed Korean text for "in use", while zero uses the localized
            // "unused" string.
            UpdateTextBlock(txtSetupCompDecRunOnStarting, (data[nAddr] > 0) ? "사용함" : Res2Str("unused"));

            //block 380
            nAddr = AddressToIndex(380);
            // These two flags only select between two fixed Korean phrasings: nonzero gives "ON 시
            // OFF" and zero gives "ON 시 ON".
            UpdateTextBlock(txtSetupCompIncSVRun, (data[nAddr] > 0) ? "ON 시 OFF" : "ON 시 ON");

            //block 381
            nAddr = AddressToIndex(381);
            UpdateTextBlock(txtSetupCompDecSVRun, (data[nAddr] > 0) ? "ON 시 OFF" : "ON 시 ON");

            //block 382
            nAddr = AddressToIndex(382);
            // Capacity timing settings from 382 to 386 are one byte each: 0 shows "unused" and
            // 1–255 print as seconds.
            if (data[nAddr] > 0)
            {
                strTime = string.Format("{0}초", data[nAddr]);
                UpdateTextBlock(txtSetupCompCapaIncRun, strTime);
            }
            else
            {
                UpdateTextBlock(txtSetupCompCapaIncRun, Res2Str("unused"));
            }

            //block 383
            nAddr = AddressToIndex(383);
            if (data[nAddr] > 0)
            {
                strTime = string.Format("{0}초", data[nAddr]);
                UpdateTextBlock(txtSetupCompCapaIncCycle, strTime);
            }
            else
            {
                UpdateTextBlock(txtSetupCompCapaIncCycle, Res2Str("unused"));
            }

            //block 384
            nAddr = AddressToIndex(384);
            if (data[nAddr] > 0)
            {
                strTime = string.Format("{0}초", data[nAddr]);
                UpdateTextBlock(txtSetupCompCapaDecRun, strTime);
            }
            else
            {
                UpdateTextBlock(txtSetupCompCapaDecRun, Res2Str("unused"));
            }

            //block 385
            nAddr = AddressToIndex(385);
            if (data[nAddr] > 0)
            {
                strTime = string.Format("{0}초", data[nAddr]);
                UpdateTextBlock(txtSetupCompCapaDecCycle, strTime);
            }
            else
            {
                UpdateTextBlock(txtSetupCompCapaDecCycle, Res2Str("unused"));
            }

            //block 386
            nAddr = AddressToIndex(386);
            if (data[nAddr] > 0)
            {
                strTime = string.Format("{0}초", data[nAddr]);
                UpdateTextBlock(txtSetupCompIncOutputDelay, strTime);
            }
            else
            {
                UpdateTextBlock(txtSetupCompIncOutputDelay, Res2Str("unused"));
            }

            //block 387
            nAddr = AddressToIndex(387);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            // Read unsigned, so this temperature cannot be negative. Zero means unused, and 0xFFFF
            // would print "6553.5℃".
            if (usTemper > 0)
            {
                strTime = string.Format("{0:F1}℃", usTemper * 0.1);
                UpdateTextBlock(txtSetupDischargeCompStopTemper, strTime);
            }
            else
            {
                UpdateTextBlock(txtSetupDischargeCompStopTemper, Res2Str("unused"));
            }

            //block 388
            nAddr = AddressToIndex(388);
            tempByte[0] = data[nAddr];
            tempByte[1] = data[nAddr - 1];
            usTemper = BitConverter.ToUInt16(tempByte, 0);
            // Also unsigned tenths, but with no "unused" value, so zero prints "0.0℃".
            strTime = string.Format("{0:F1}℃", usTemper * 0.1);
            UpdateTextBlock(txtSetupDischargeInjectionOutputTemper, strTime);

            //block 389
            nAddr = AddressToIndex(389);
            // This deviation is a single unsigned byte in tenths, from 0.0 to 25.5.
            strTime = string.Format("{0:F1}℃", data[nAddr] * 0.1);
            UpdateTextBlock(txtSetupDischargeInjectionStopDeviation, strTime);

            //block 390
            nAddr = AddressToIndex(390);
            // Injection output mode: 0 is unused, 1 is time-based (fixed Korean text), 2 is
            // temperature-based and anything else prints "Unknown".
            switch (data[nAddr])
            {
                case 0: 
                    UpdateTextBlock(txtSetupDischargeInjectionOutput, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtSetupDischargeInjectionOutput, "시간");
                    break;
                case 2:
                    UpdateTextBlock(txtSetupDischargeInjectionOutput, Res2Str("temper"));
                    break;
                default:
                    UpdateTextBlock(txtSetupDischargeInjectionOutput, "Unknown");
                    break;
            }
            
            //block 391
            nAddr = AddressToIndex(391);
            if (data[nAddr] > 0)
            {
                strTime = string.Format("{0}초", data[nAddr]);
                UpdateTextBlock(txtSetupDischargeDelayTime, strTime);
            }
            else
            {
                UpdateTextBlock(txtSetupDischargeDelayTime, Res2Str("unused"));
            }

            //block 392
            nAddr = AddressToIndex(392);
            // These deviations are single signed bytes in tenths. 0xEC becomes −20 and prints
            // "-2.0℃", so the range is −12.8 to 12.7.
            cTemper = (sbyte)data[nAddr];
            strTime = string.Format("{0:F1}℃", cTemper * 0.1);
            UpdateTextBlock(txtSetupCoolingOPDeviation, strTime);

            //block 393
            nAddr = AddressToIndex(393);
            cTemper = (sbyte)data[nAddr];
            strTime = string.Format("{0:F1}℃", cTemper * 0.1);
            UpdateTextBlock(txtSetupCoolingStopDeviation, strTime);

            //block 394
            nAddr = AddressToIndex(394);
            cTemper = (sbyte)data[nAddr];
            strTime = string.Format("{0:F1}℃", cTemper * 0.1);
            UpdateTextBlock(txtSetupCoolingIncDeviation, strTime);

            //block 395
            nAddr = AddressToIndex(395);
            cTemper = (sbyte)data[nAddr];
            strTime = string.Format("{0:F1}℃", cTemper * 0.1);
            UpdateTextBlock(txtSetupCoolingDecDeviation, strTime);

            //block 396
            nAddr = AddressToIndex(396);
            // The dehumidify deviations use the same signed tenths byte as the cooling ones, shown
            // as percent.
            cTemper = (sbyte)data[nAddr];
            strTime = string.Format("{0:F1}%", cTemper * 0.1);
            UpdateTextBlock(txtSetupDHOPDeviation, strTime);

            //block 397
            nAddr = AddressToIndex(397);
            cTemper = (sbyte)data[nAddr];
            strTime = string.Format("{0:F1}%", cTemper * 0.1);
            UpdateTextBlock(txtSetupDHStopDeviation, strTime);

            //block 398
            nAddr = AddressToIndex(398);
            cTemper = (sbyte)data[nAddr];
            strTime = string.Format("{0:F1}%", cTemper * 0.1);
            UpdateTextBlock(txtSetupDHIncDeviation, strTime);

            //block 399
            nAddr = AddressToIndex(399);
            cTemper = (sbyte)data[nAddr];
            strTime = string.Format("{0:F1}%", cTemper * 0.1);
            UpdateTextBlock(txtSetupDHDecDeviation, strTime);

            //THV-470 block 400
            if (controller.ProtocolKey == "SCDDC470SLTH101001")
            {
                nAddr = AddressToIndex(400);
                cTemper = (sbyte)data[nAddr];
                // Only a byte of exactly −11 (0xF5) means unused. A raw −12 still prints "-1.2℃".
                if (cTemper == -11) strTime = Res2Str("unused");
                else strTime = string.Format("{0:F1}℃", cTemper * 0.1);
                UpdateTextBlock(txtSetupDP1, strTime);

                //THV-470 block 401
                nAddr = AddressToIndex(401);
                cTemper = (sbyte)data[nAddr];
                // The deviation fields have no "unused" value and always print as signed tenths.
                strTime = string.Format("{0:F1}℃", cTemper * 0.1);
                UpdateTextBlock(txtSetupDP1Dev, strTime);

                //THV-470 block 402
                nAddr = AddressToIndex(402);
                cTemper = (sbyte)data[nAddr];
                if (cTemper == -11) strTime = Res2Str("unused");
                else strTime = string.Format("{0:F1}℃", cTemper * 0.1);
                UpdateTextBlock(txtSetupDP2, strTime);

                //THV-470 block 403
                nAddr = AddressToIndex(403);
                cTemper = (sbyte)data[nAddr];
                strTime = string.Format("{0:F1}℃", cTemper * 0.1);
                UpdateTextBlock(txtSetupDP2Dev, strTime);
            }


            // 실시간 그래프 표시.
            UpdateRealtimeGraph(dTemperSV, dHumiSV, dTemperPV3, dHumiPV4, dTemperPV1, dHumiPV2, dAI1, dDP1, dDP2, byteUsedSensor);
        }
    }
}
