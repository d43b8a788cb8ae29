/*
 * Turns one raw byte block from the controller into the text, LED and state indicators of this
 * detail view in a single pass. UpdateUI first reads four sensor options (addresses 360 to 363)
 * into the shared flags bUseDefrost, bUseOA, bUseEA and bUseMA. Those flags then gate which
 * optional readings are refreshed further down, so they must be assigned first. Each value is
 * fetched by address through CalAddress helpers and is then scaled (mostly by 0.1), mapped to a
 * Res2Str label or split into bit flags. The method also sets bHaronStop, bRemoteStop and
 * bSchedudleEnable, feeds UpdateRealtimeGraph and ends with RefreshSchedule.
 */
using System;
using System.Windows.Controls;
using Util;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Media.Animation;

namespace XProtocol.DetailView
{
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V100 : BaseDetailView
    {
        /// <summary>
        /// Every displayed value is read straight from data by address, so nothing is carried over
        /// from an earlier call except the fields this method assigns. Text elements inside a
        /// branch that is skipped keep whatever they showed before, because no branch clears them.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty block returns before any control or shared flag is touched, so the
            // view keeps the state the previous call left.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] tmpArray = new byte[2];
            short readShortTemp;
            UInt16 readUInt16Temp;
            string str;
            // All current readings start at zero because several are filled only inside
            // sensor-enabled branches. A sensor that is not in use therefore reaches
            // UpdateRealtimeGraph as 0.
            double curTemp = 0, curHumi = 0, curCO2 = 0, curOutdoorTemp = 0, curOutdoorHumi = 0, curExhaustTemp = 0, curExhaustHumi = 0, curMixedTemp = 0, curMixedHumi = 0, curDefrostTemp = 0, curDefrostSetTemp = 0;
            int iAddress;
            string fValue, tmpStr, tmpStr1, tmpStr2, tmpStr3, tmpStr5, tmpStrC, tmpStrH, humidStr;
            string tmpPattern = string.Empty;
            bool[] bArr = new bool[4];
            bool bOnOff, bRemote;

            // The option is read with the high bit ignored, and any nonzero result counts as in
            // use. Both 1 and 500 from the note give true, and only 0 gives false. For example, a
            // raw 500 sets bUseDefrost and shows the used label.
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 360); //옵션 설정-제상센서 (0:미사용, 1(500)사용
            // bUseDefrost is a field, not a local. The defrost readings further down are refreshed
            // only while it is true, so it has to be assigned before that block runs.
            bUseDefrost = (readUInt16Temp > 0) ? true : false;
            if (bUseDefrost) UpdateTextBlock(txtSetupAI4Sensor, Res2Str("used"));
            else UpdateTextBlock(txtSetupAI4Sensor, Res2Str("unused"));
            // Shows or hides the defrost reading in the current-values panel, following the flag
            // just derived.
            ShowTHCurrentInCurValuesPanel(rdeDefrostTemper, bUseDefrost);
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361); //옵션 설정-외기센서 (0:미사용, 1(500)사용
            // bUseOA gates the outdoor temperature and humidity block further down. It uses the
            // same any-nonzero rule as the defrost option.
            bUseOA = (readUInt16Temp > 0) ? true : false;
            if (bUseOA) UpdateTextBlock(txtSetupOutdoorSensor, Res2Str("used"));
            else UpdateTextBlock(txtSetupOutdoorSensor, Res2Str("unused"));
            ShowTHCurrentInCurValuesPanel(rdefOA, bUseOA);
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362); //옵션 설정-배기센서 (0:미사용, 1(500)사용
            // bUseEA gates the exhaust temperature and humidity block further down.
            bUseEA = (readUInt16Temp > 0) ? true : false;
            if (bUseEA) UpdateTextBlock(txtSetupExhaustSensor, Res2Str("used"));
            else UpdateTextBlock(txtSetupExhaustSensor, Res2Str("unused"));
            ShowTHCurrentInCurValuesPanel(rdefEA, bUseEA);
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363); //옵션 설정-혼합센서 (0:미사용, 1(500)사용
            // bUseMA gates the mixed-air temperature and humidity block further down.
            bUseMA = (readUInt16Temp > 0) ? true : false;
            if (bUseMA) UpdateTextBlock(txtSetupMixSensor, Res2Str("used"));
            else UpdateTextBlock(txtSetupMixSensor, Res2Str("unused"));
            ShowTHCurrentInCurValuesPanel(rdefMA, bUseMA);

            //읽기 전용
            iAddress = CalAddress.mGetConverterAddressPos(207);// 0xCF
            // Only the byte at iAddress + 1 of address 207 is used. Each call gets that same byte
            // with a different single-bit mask, so the eight calls cover all eight bits, one
            // output LED per bit. For example, a byte of 0x0A matches only masks 0x02 and 0x08,
            // which are the return fan and Comp1.
            SetLEDForSystem(data[iAddress + 1], 0x01, imgOutputSupplyFan);//급/환기팬
            SetLEDForSystem(data[iAddress + 1], 0x02, imgOutputReturnFan);//유해가스배출팬
            SetLEDForSystem(data[iAddress + 1], 0x04, imgOutputSol1);//Sol1
            SetLEDForSystem(data[iAddress + 1], 0x08, imgOutputComp1);//Comp1
            SetLEDForSystem(data[iAddress + 1], 0x10, imgOutputSol2);//Sol2
            SetLEDForSystem(data[iAddress + 1], 0x20, imgOutputComp2);//Comp2
            SetLEDForSystem(data[iAddress + 1], 0x40, imgOutputSol3);//Sol3
            SetLEDForSystem(data[iAddress + 1], 0x80, imgOutputComp3);//Comp3

            iAddress = CalAddress.mGetConverterAddressPos(208);// 0xD0
            // This is the second output byte, again the one at iAddress + 1. Its eight bits are
            // split over the lamp, defrost, the four R/H outputs, the CO2 fan and H/H1.
            SetLEDForSystem(data[iAddress + 1], 0x01, imgOutputLamp);//조명등 
            SetLEDForSystem(data[iAddress + 1], 0x02, imgOutputDefrost);//제상 
            SetLEDForSystem(data[iAddress + 1], 0x04, imgOutputRH1);//R/H1 
            SetLEDForSystem(data[iAddress + 1], 0x08, imgOutputRH2);//R/H2
            SetLEDForSystem(data[iAddress + 1], 0x10, imgOutputRH3);//R/H3 
            SetLEDForSystem(data[iAddress + 1], 0x20, imgOutputRH4);//R/H4 
            SetLEDForSystem(data[iAddress + 1], 0x40, imgOutputCO2Fan);//CO2유해가스팬 
            SetLEDForSystem(data[iAddress + 1], 0x80, imgOutputHH1);//H/H1 

            iAddress = CalAddress.mGetConverterAddressPos(209);// 0xD1
            // Only the four lowest bits (0x01 to 0x08) of this byte drive LEDs. The upper four
            // bits are not displayed.
            SetLEDForSystem(data[iAddress + 1], 0x01, imgOutputHH2);// H/H2 
            SetLEDForSystem(data[iAddress + 1], 0x02, imgOutputWaterLeak);// 누수 
            SetLEDForSystem(data[iAddress + 1], 0x04, imgOutputWaterSupply);// 급수 
            SetLEDForSystem(data[iAddress + 1], 0x08, imgOutputAlarm);// 알람

            // 0x138 equals decimal 312, the same address read further down as the halon delay
            // setting. The halon-stop comparison runs only when the byte at iAddress + 1 of it is
            // nonzero. Otherwise bHaronStop is cleared without looking at the inputs.
            iAddress = CalAddress.mGetConverterAddressPos(0x138);
            if (data[iAddress + 1] != 0)
            {
                // Compares bit 0x04 of the byte at iAddress + 1 of address 0xd3 with bit 0x04 of
                // the byte at iAddress of 0x12C (decimal 300). That second byte also feeds the
                // halon contact-point text further down. Matching bits, both set or both clear,
                // make bHaronStop true. For example, 0x04 against 0x00 makes it false.
                iAddress = CalAddress.mGetConverterAddressPos(0xd3);
                bOnOff = ((data[iAddress + 1] & 0x04) > 0);
                iAddress = CalAddress.mGetConverterAddressPos(0x12C);
                bRemote = ((data[iAddress] & 0x04) > 0);
                if (bOnOff == bRemote) bHaronStop = true;
                else bHaronStop = false;
            }
            else bHaronStop = false;

            // 0x139 equals decimal 313, the remote delay setting read further down. The same
            // pattern as the halon check fills bRemoteStop, and it is cleared when that byte is
            // zero.
            iAddress = CalAddress.mGetConverterAddressPos(0x139);
            if (data[iAddress + 1] != 0)
            {
                iAddress = CalAddress.mGetConverterAddressPos(0xd3);
                // Bit 0x08 is compared in both bytes. In the address-300 byte this is the same bit
                // that drives the remote contact-point text.
                bOnOff = ((data[iAddress + 1] & 0x08) > 0);
                iAddress = CalAddress.mGetConverterAddressPos(0x12C);
                bRemote = ((data[iAddress] & 0x08) > 0);
                if (bOnOff == bRemote) bRemoteStop = true;
                else bRemoteStop = false;
            }
            else bRemoteStop = false;
            


            //온도
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 213); //온도(0, 0.1도)
            // Temperatures are signed tenths of a degree. A raw 253 becomes 25.3 and shows as
            // 25.3℃. A raw -15 shows as -1.5℃ because the signed read keeps the sign.
            curTemp = readShortTemp * 0.1;
            str = string.Format("{0:F1}℃", curTemp);
            UpdateTextBlock(curTemper, str);

            //온도 설정값
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 235); //온도 설정값(0, 0.1도)
            // The set temperature uses the same tenths scaling, but it is only displayed and is
            // not kept for the graph.
            str = string.Format("{0:F1}℃", readShortTemp * 0.1);
            UpdateTextBlock(curSetTemper, str);

            //습도
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 214); //습도(0, %)
            // The code scales humidity by 0.1 as well, so a raw 455 shows as 45.5%.
            curHumi = readShortTemp * 0.1;
            str = string.Format("{0:F1}%", curHumi);
            UpdateTextBlock(curHumid, str);

            //습도 설정값
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 236); //습도 설정값(0, %)
            str = string.Format("{0:F1}%", readShortTemp * 0.1);
            UpdateTextBlock(curSetHumid, str);

            //모니터링
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // The four AO monitor values are shown as unscaled unsigned integers with a percent
            // sign; a raw 75 shows 75%.
            UpdateTextBlock(txtAO1, string.Format("{0}%", readUInt16Temp));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(txtAO2, string.Format("{0}%", readUInt16Temp));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtAO3, string.Format("{0}%", readUInt16Temp));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(txtAO4, string.Format("{0}%", readUInt16Temp));

            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 220);
            // These three monitoring temperatures are written here unconditionally. The sensor-use
            // checks at 357 to 359 further down replace them with a dash when a sensor is unused,
            // so that later block must stay after this one.
            UpdateTextBlock(txtMonitoring1, string.Format("{0:F1}℃", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 221);
            UpdateTextBlock(txtMonitoring2, string.Format("{0:F1}℃", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 222);
            UpdateTextBlock(txtMonitoring3, string.Format("{0:F1}℃", readShortTemp * 0.1));

            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 246); //CO2(0, ppm)
            // CO2 stays in whole ppm. The double is formatted with a plain {0}, so a raw 850
            // prints as 850ppm without decimals.
            curCO2 = (double)readShortTemp;
            str = string.Format("{0}ppm", curCO2);
            // The local curCO2 hides the member of the same name, so this. is needed to reach the
            // display element. The outdoor, exhaust and mixed humidity elements below work the
            // same way.
            UpdateTextBlock(this.curCO2, str);
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 237); //CO2설정값(0, ppm)
            str = string.Format("{0}ppm", readShortTemp);
            UpdateTextBlock(curSetCO2, str);

            // These are refreshed only while the defrost sensor is enabled. When it is off,
            // curDefrostTemp stays 0 for the graph and both text elements keep their previous
            // content.
            if (bUseDefrost)
            {
                readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 223);
                curDefrostTemp = readShortTemp * 0.1;
                UpdateTextBlock(curDefrostTemper, string.Format("{0:F1}℃", curDefrostTemp));
                // Address 291 is read again further down for the defrost start text, and that copy
                // is shown whether or not the sensor is enabled.
                readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 291);
                curDefrostSetTemp = readShortTemp * 0.1;
                UpdateTextBlock(curDefrostTemperSet, string.Format("{0:F1}℃", curDefrostSetTemp));
            }

            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 225);
            // The current step is stored zero-based. A raw 0 displays as step 1 and a raw 9 as
            // step 10, and 10 or more shows unknown.
            if (readUInt16Temp >= 0 && readUInt16Temp < 10)
                UpdateTextBlock(txtScheduleCurrentStep, string.Format("{0}: {1}{2}", Res2Str("schedule_current_step"), (readUInt16Temp + 1), Res2Str("step_2")));
            else
                UpdateTextBlock(txtScheduleCurrentStep, "unknown");
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 226);
            // The step set time is shown exactly as stored, in hours, without scaling.
            UpdateTextBlock(txtScheduleSetTime, string.Format("{0}: {1}{2}", Res2Str("schedule_current_step_set_time"), readUInt16Temp, Res2Str("hours")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 227);
            // The remaining time is divided by 60 with integer division. A raw 125 shows 2 hours,
            // and anything below 60 shows 0 hours.
            UpdateTextBlock(txtScheduleRemainTime, string.Format("{0}: {1}{2}", Res2Str("schedule_current_step_remain_time"), (readUInt16Temp / 60), Res2Str("hours")));

            //옵션 표시
            if (bUseOA)
            {
                // Outdoor values use the same tenths scaling. A dash replaces the value when
                // option 361 reads zero in the check below.
                readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 229);
                curOutdoorTemp = readShortTemp * 0.1;
                readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
                if (readUInt16Temp == 0) str = "-";
                else str = string.Format("{0:F1}℃", curOutdoorTemp);
                UpdateTextBlock(curOutdoorTemper, str);
                readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 230);
                curOutdoorHumi = readShortTemp * 0.1;
                readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
                if (readUInt16Temp == 0) str = "-";
                else str = string.Format("{0:F1}%", curOutdoorHumi);
                UpdateTextBlock(this.curOutdoorHumi, str);
            }
            if (bUseEA)
            {
                // Exhaust temperature and humidity come from 231 and 232, scaled by 0.1. Their
                // dash rule is tied to option 362.
                readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 231);
                curExhaustTemp = readShortTemp * 0.1;
                readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
                if (readUInt16Temp == 0) str = "-";
                else str = string.Format("{0:F1}℃", curExhaustTemp);
                UpdateTextBlock(curExhaustTemper, str);
                readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 232);
                curExhaustHumi = readShortTemp * 0.1;
                readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
                if (readUInt16Temp == 0) str = "-";
                else str = string.Format("{0:F1}%", curExhaustHumi);
                UpdateTextBlock(this.curExhaustHumi, str);
            }
            if (bUseMA)
            {
                // Mixed-air temperature and humidity come from 233 and 234, scaled by 0.1. Their
                // dash rule is tied to option 363.
                readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 233);
                curMixedTemp = readShortTemp * 0.1;
                readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
                if (readUInt16Temp == 0) str = "-";
                else str = string.Format("{0:F1}℃", curMixedTemp);
                UpdateTextBlock(curMixedTemper, str);
                readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 234);
                curMixedHumi = readShortTemp * 0.1;
                readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
                if (readUInt16Temp == 0) str = "-";
                else str = string.Format("{0:F1}%", curMixedHumi);
                UpdateTextBlock(this.curMixedHumi, str);
            }

            // Any nonzero value at 239, after the high bit is dropped, shows the night-mode image,
            // and zero hides it.
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 239);
            if (readUInt16Temp == 0) ShowControl(imgNightMode, false);
            else ShowControl(imgNightMode, true);

            // The flag read from 244 at index 2 picks which defrost countdown is shown. When set,
            // the stop countdown uses 240 as minutes and 241 as seconds. When clear, the start
            // countdown uses 242 as hours and 243 as minutes. For example, with the flag clear and
            // raw 3 and 15, the start label reads 3 hours 15 minutes.
            bool bMinValue = CalAddress.mGetDataBit(data, 244, 2);
            if (bMinValue)
            {
                str = string.Format("{0} : {1}{2} {3}{4}",
                             Res2Str("remain_time_stop_to_defrost"),
                             CalAddress.mGetConverterAddrToUInt16(data, 240),
                             Res2Str("minute"),
                             CalAddress.mGetConverterAddrToUInt16(data, 241),
                             Res2Str("sec"));
            }
            else
            {
                str = string.Format("{0} : {1}{2} {3}{4}",
                             Res2Str("remain_time_start_to_defrost"),
                             CalAddress.mGetConverterAddrToUInt16(data, 242),
                             Res2Str("hours"),
                             CalAddress.mGetConverterAddrToUInt16(data, 243),
                             Res2Str("minute"));
            }
            // Both branches above assign str, so txtDefrostTime always gets a fresh value from
            // this call.
            UpdateTextBlock(txtDefrostTime, str);

            // The outage recovery count at 244 takes priority and is shown in seconds when
            // nonzero. The stop delay at 245 is shown only when 244 is zero. When both are zero,
            // the text is set to an empty string.
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 244);
            if (readUInt16Temp > 0) UpdateTextBlock(txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("outage_recovery"), readUInt16Temp, Res2Str("sec")));
            else
            {
                readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 245);
                if (readUInt16Temp > 0) UpdateTextBlock(txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("stop_delay"), readUInt16Temp, Res2Str("sec")));
                else UpdateTextBlock(txtOutageRecovery, "");
            }

            iAddress = CalAddress.mGetConverterAddressPos(252);
            // The byte at iAddress + 1 of 252 holds the run-state bits: 0x01 is power, 0x02 is
            // forced defrost, and 0x04 to 0x20 are the cooling, heating, humidify and dehumidify
            // states.
            SetImagePowerButton(imgPower, data[iAddress + 1], 0x01);
            SetImageDefrostButton(imgForcedDefrost, data[iAddress + 1], 0x02);
            // Every HVAC state is set explicitly true or false on each call, so a bit that clears
            // turns its indicator off on the next update.
            if ((data[iAddress + 1] & 0x04) > 0) SetHVACState(bdCooing, true); else SetHVACState(bdCooing, false);
            if ((data[iAddress + 1] & 0x08) > 0) SetHVACState(bdHeating, true); else SetHVACState(bdHeating, false);
            if ((data[iAddress + 1] & 0x10) > 0) SetHVACState(bdHumid, true); else SetHVACState(bdHumid, false);
            if ((data[iAddress + 1] & 0x20) > 0) SetHVACState(bdDehumid, true); else SetHVACState(bdDehumid, false);

            iAddress = CalAddress.mGetConverterAddressPos(253); //FD
            //0비트 AI5 , 1비트 AI6 , 2비트 Comp1 , 3비트 Comp2 , 4 Comp3 , 5 조명등 , 6 열원 , 7 가습
            SetLEDForWarning(data[iAddress + 1], 0x01, imgWarnSupplyFan);
            // Address 253 uses both bytes. The byte at iAddress + 1 covers the fans, CO2 sensor,
            // water need and AI1 to AI4. The byte at iAddress covers the remaining eight, for
            // sixteen warning flags in all.
            SetLEDForWarning(data[iAddress + 1], 0x02, imgWarnReturnFan);
            SetLEDForWarning(data[iAddress + 1], 0x04, imgWarnCO2Sensor);
            SetLEDForWarning(data[iAddress + 1], 0x08, imgWarnNeedWater);
            SetLEDForWarning(data[iAddress + 1], 0x10, imgWarnAI1);
            SetLEDForWarning(data[iAddress + 1], 0x20, imgWarnAI2);
            SetLEDForWarning(data[iAddress + 1], 0x40, imgWarnAI3);
            SetLEDForWarning(data[iAddress + 1], 0x80, imgWarnAI4);
            // From here the masks apply to the byte at iAddress instead of iAddress + 1, which is
            // the other half of the same address.
            SetLEDForWarning(data[iAddress], 0x01, imgWarnAI5);
            SetLEDForWarning(data[iAddress], 0x02, imgWarnAI6);
            SetLEDForWarning(data[iAddress], 0x04, imgWarnComp1);
            SetLEDForWarning(data[iAddress], 0x08, imgWarnComp2);
            SetLEDForWarning(data[iAddress], 0x10, imgWarnComp3);
            SetLEDForWarning(data[iAddress], 0x20, imgWarnLamp);
            SetLEDForWarning(data[iAddress], 0x40, imgWarnHeating);
            SetLEDForWarning(data[iAddress], 0x80, imgWarnHumidify);

            iAddress = CalAddress.mGetConverterAddressPos(254); //FE
            // Address 254 also spans both bytes. The byte at iAddress + 1 carries the water,
            // level, drain and temperature or humidity limit warnings.
            SetLEDForWarning(data[iAddress + 1], 0x01, imgWarnWaterLeak);
            SetLEDForWarning(data[iAddress + 1], 0x02, imgWarnWaterLevelSensor);
            SetLEDForWarning(data[iAddress + 1], 0x04, imgWarnDran);
            SetLEDForWarning(data[iAddress + 1], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[iAddress + 1], 0x10, imgWarnHighTemper);
            SetLEDForWarning(data[iAddress + 1], 0x20, imgWarnLowHumi);
            SetLEDForWarning(data[iAddress + 1], 0x40, imgWarnHighHumi);
            SetLEDForWarning(data[iAddress + 1], 0x80, imgWarnWaterSupply);

            // The byte at iAddress carries pressure, current and the six optional-sensor warnings.
            // These are updated even when the matching sensor option is off.
            SetLEDForWarning(data[iAddress], 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(data[iAddress], 0x02, imgWarnOverCurent);
            SetLEDForWarning(data[iAddress], 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[iAddress], 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[iAddress], 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[iAddress], 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[iAddress], 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[iAddress], 0x80, imgWarnMixedHumiSensor);


            //설정표시
            tmpPattern = string.Empty;
            //전원복귀 : 0 unused , 0.1~300.0s
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 256); 
            // For these delay settings a raw 0 means unused. Any other value is shown as stored,
            // with no 0.1 scaling, so a raw 30 shows 30 plus the seconds label.
            if (readShortTemp == 0) UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}{1}", readShortTemp, Res2Str("sec")));

            //정지 지연시간 : 60~180s
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 257); 
            // The stop delay follows the same rule: 0 shows unused, and other values show as whole
            // seconds.
            if (readShortTemp == 0) UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", readShortTemp, Res2Str("sec")));
            //냉방기동 지연시간 : 60~180s
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 258); 
            if (readShortTemp == 0) UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", readShortTemp, Res2Str("sec")));
            //열원기동 지연시간 : 60~180s
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 259); 
            if (readShortTemp == 0) UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}{1}", readShortTemp, Res2Str("sec")));
            //가습기 지연시간 : 60~180s
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 260); 
            if (readShortTemp == 0) UpdateTextBlock(txtSetupHumidDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHumidDelay, string.Format("{0}{1}", readShortTemp, Res2Str("sec")));
            //펌프다운 제한시간 : 30~180s
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 261); 
            // The pump-down limit follows the same zero-is-unused rule.
            if (readShortTemp == 0) UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", readShortTemp, Res2Str("sec")));

            //온도 상한 알람 : -20.0~100.0 'C
            //저온 알람 : -20.0~100.0 'C 
            // -20~100
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 262); 
            // -201 is the unused marker for both temperature alarms. Any other raw value is tenths
            // of a degree, so 355 shows 35.5℃ and -200 shows -20.0℃.
            if (readShortTemp == -201) UpdateTextBlock(txtSetupHighTempAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHighTempAlarm, string.Format("{0:F1}℃", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 263); 
            if (readShortTemp == -201) UpdateTextBlock(txtSetupLowTempAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLowTempAlarm, string.Format("{0:F1}℃", readShortTemp * 0.1));

            //저습 상한 알람 : 10~-90%
            //저습 알람 : 10~90%
            // -1~100
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 264); 
            // The humidity alarms use -1 as their unused marker. Other values are tenths of a
            // percent, so 850 shows 85.0%.
            if (readShortTemp == -1) UpdateTextBlock(txtSetupHighHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHighHumidAlarm, string.Format("{0:F1}%", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 265); 
            if (readShortTemp == -1) UpdateTextBlock(txtSetuplowHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetuplowHumidAlarm, string.Format("{0:F1}%", readShortTemp * 0.1));

            //제습 정지 온도 : 0~30.0
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 266); 
            // Zero means unused here, so a stop temperature of exactly 0.0℃ is displayed as unused
            // rather than as a value.
            if (readShortTemp == 0) UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", readShortTemp * 0.1));

            //온도 보정 : -20.0~20.0u
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 267); 
            // Corrections and deviations have no unused marker and are always shown as signed
            // tenths; a raw -15 shows -1.5.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", readShortTemp * 0.1));
            //습도 보정 : -20.0~20.0u
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 268); 
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", readShortTemp * 0.1));
            //냉방편차 : -10 ~ 100
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 269); // 0~500
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", readShortTemp * 0.1));
            //열원편차 : -10 ~ 100
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 270); 
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", readShortTemp * 0.1));
            //가습편차 : -10 ~ 100
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 271); 
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", readShortTemp * 0.1));
            //제습편차 : 0~100
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 272); 
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", readShortTemp * 0.1));
            //냉방단수 : 0, 1STEP이상 → 연속 1~20단 , 4 = '직행비례, 5 = '역비례
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 273); 
            // The special codes are tested before the generic positive case, so 5 shows inverse
            // and 4 shows direct proportional rather than a step count. Other positive values show
            // as that many steps, so 3 shows 3 steps, and zero or negative shows unused.
            if(readShortTemp == 5)
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("inverse_prop"));
            else if(readShortTemp == 4)
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("direct_prop"));
            else if(readShortTemp > 0) UpdateTextBlock(txtSetupCoolingStep, string.Format("{0}{1}", readShortTemp, Res2Str("step")));
            else UpdateTextBlock(txtSetupCoolingStep, Res2Str("unused"));
            //제습교대 : 0- unused ,  1:냉각제상(H, R/H2), 2:가열제상(R/H1, H/H2)
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 274); 
            // Only 1 and 2 have named modes. Every other value, including negatives, shows unused.
            if(readShortTemp == 2)
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("heating_defrost"));
            else if(readShortTemp == 1)
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("cooling_defrost"));
            else UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("unused"));
            //열원단수 : 0, 1STEP이상 → 연속 1~20단  ,  5 = '직행비례, 6 = '역비례
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 275); 
            // Heating uses different codes from cooling: 6 is inverse and 5 is direct
            // proportional. A 4 here is therefore shown as 4 steps.
            if(readShortTemp == 6)
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("inverse_prop"));
            else if(readShortTemp == 5)
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("direct_prop"));
            else if(readShortTemp > 0) UpdateTextBlock(txtSetupHeatingStep, string.Format("{0}{1}", readShortTemp, Res2Str("step")));
            else UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
            //가습단수 : 0 : 전가습(또는 온/오프), 1~2 : 연속단수
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 276); 
            // Only 0, 1 and 2 are recognised. Any other value shows the literal text unKnown
            // without a resource lookup.
            if(readShortTemp == 0) UpdateTextBlock(txtSetupHumidStep, Res2Str("unused"));
            else if(readShortTemp == 1) UpdateTextBlock(txtSetupHumidStep, string.Format("{0}{1}", readShortTemp, Res2Str("step")));
            else if(readShortTemp == 2) UpdateTextBlock(txtSetupHumidStep, string.Format("{0}{1}", readShortTemp, Res2Str("step")));
            else UpdateTextBlock(txtSetupHumidStep, "unKnown");
            //냉방동시제습 : 0 : 미사용, 1 : 사용
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 277); 
            // Only exactly 1 counts as used; 2 or any other value shows unused.
            if(readShortTemp == 1) UpdateTextBlock(txtSetupCoolingHumid, Res2Str("used"));
            else UpdateTextBlock(txtSetupCoolingHumid, Res2Str("unused"));
            //접점입력 : 0 : 미사용, 1~80 : 설정지연시간
            iAddress = CalAddress.mGetConverterAddressPos(300); //0x12C
            // Contact-point texts receive the whole array plus a byte index rather than a single
            // byte. iAddress + 1 carries the fan, compressor, lamp and heater inputs, and iAddress
            // carries leak, differential pressure, halon, remote and the two water-level inputs.
            SetContactPoint(data, iAddress + 1, 0x01, txtCPSF); //급/환기팬
            SetContactPoint(data, iAddress + 1, 0x02, txtCPRF); //유해가스배출팬
            SetContactPoint(data, iAddress + 1, 0x04, txtCPComp1); //Comp1
            SetContactPoint(data, iAddress + 1, 0x08, txtCPComp2); //Comp2
            SetContactPoint(data, iAddress + 1, 0x10, txtCPComp3); //Comp3
            SetContactPoint(data, iAddress + 1, 0x20, txtCPLamp); //조명등
            SetContactPoint(data, iAddress + 1, 0x40, txtCPRH); //R/H
            SetContactPoint(data, iAddress + 1, 0x80, txtCPHH); //H/H
            SetContactPoint(data, iAddress, 0x01, txtCPWaterLeak); //누수
            SetContactPoint(data, iAddress, 0x02, txtCPDP); //차압
            // These halon and remote bits are the same ones compared near the top to derive
            // bHaronStop and bRemoteStop.
            SetContactPoint(data, iAddress, 0x04, txtCPHalon); //할론
            SetContactPoint(data, iAddress, 0x08, txtCPRemote); //리모컨
            SetContactPoint(data, iAddress, 0x10, txtCPWaterLevel1); //급수1
            SetContactPoint(data, iAddress, 0x20, txtCPWaterLevel2); //급수2

            //제어신호 알람
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 302);
            // For the control-signal alarm delays, zero shows unused and any other value shows
            // whole seconds. The first two are read signed, the compressor to humidifier ones
            // unsigned, and those from 310 on with the high bit ignored.
            if (readShortTemp == 0) UpdateTextBlock(txtSetupSFAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupSFAlarm, string.Format("{0}{1}", readShortTemp, Res2Str("sec")));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 303);
            if (readShortTemp == 0) UpdateTextBlock(txtSetupRFAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupRFAlarm, string.Format("{0}{1}", readShortTemp, Res2Str("sec")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 304);
            if (readUInt16Temp == 0) UpdateTextBlock(txtSetupCompAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCompAlarm, string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (readUInt16Temp == 0) UpdateTextBlock(txtSetupComp2Alarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupComp2Alarm, string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 306);
            if (readUInt16Temp == 0) UpdateTextBlock(txtSetupComp3Alarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupComp3Alarm, string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 307);
            if (readUInt16Temp == 0) UpdateTextBlock(txtSetupLampAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLampAlarm, string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 308);
            if (readUInt16Temp == 0) UpdateTextBlock(txtSetupHeatingAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHeatingAlarm, string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 309);
            if (readUInt16Temp == 0) UpdateTextBlock(txtSetupHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHumidAlarm, string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 310);
            if (readUInt16Temp == 0) UpdateTextBlock(txtSetupLeakAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLeakAlarm, string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 311);
            if (readUInt16Temp == 0) UpdateTextBlock(txtSetupDPAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDPAlarm, string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            // A nonzero value at this address, checked there on one byte only, enabled the
            // halon-stop comparison near the top. Address 313 plays the same part for the remote
            // check.
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 312); //할론 설정지연시간 
            if (readUInt16Temp == 0) UpdateTextBlock(txtSetupHalonAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHalonAlarm, string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            //리모컨 설정지연시간
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 313);
            if (readUInt16Temp == 0) UpdateTextBlock(txtSetupRemoteAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupRemoteAlarm, string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 314);
            if (readUInt16Temp == 0) UpdateTextBlock(txtSetupWaterLevel1Alarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupWaterLevel1Alarm, string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);
            if (readUInt16Temp == 0) UpdateTextBlock(txtSetupWaterLevel2Alarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupWaterLevel2Alarm, string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 320); // 0~500
            // Temperature and humidity corrections are signed tenths and are always shown.
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 321); // 0~500
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", readShortTemp * 0.1));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 322);
            // Accumulated run times are whole hours as stored, for three compressors, four
            // heaters, the CO2 fan and two humidifiers.
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", readUInt16Temp, Res2Str("hours")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", readUInt16Temp, Res2Str("hours")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", readUInt16Temp, Res2Str("hours")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 326);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", readUInt16Temp, Res2Str("hours")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 327);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", readUInt16Temp, Res2Str("hours")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 328);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", readUInt16Temp, Res2Str("hours")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 329);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", readUInt16Temp, Res2Str("hours")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 330);
            UpdateTextBlock(txtCO2FanAccumTime, string.Format("{0}{1}", readUInt16Temp, Res2Str("hours")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 331);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", readUInt16Temp, Res2Str("hours")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 332);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", readUInt16Temp, Res2Str("hours")));



            // Each AO output function maps codes 0 to 13 to a label, and code 11 is written as
            // fixed text rather than looked up. Values above 13 show a dash. For example, a raw 5
            // shows the OA damper label.
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 333);
            if (readUInt16Temp == 0)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("cooling"));
            else if (readUInt16Temp == 1)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("heating"));
            else if (readUInt16Temp == 2)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("humidify"));
            else if (readUInt16Temp == 3)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("temper"));
            else if (readUInt16Temp == 4)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("humi"));
            else if (readUInt16Temp == 5)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("oa_damper"));
            else if (readUInt16Temp == 6)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("ea_damper"));
            else if (readUInt16Temp == 7)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("ra_damper"));
            else if (readUInt16Temp == 8)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("sa_damper"));
            else if (readUInt16Temp == 9)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_direct_prop"));
            else if (readUInt16Temp == 10)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_inverse_prop"));
            else if (readUInt16Temp == 11)
                UpdateTextBlock(txtSetupAO1Output, "CO₂REC");
            else if (readUInt16Temp == 12)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_damper"));
            else if (readUInt16Temp == 13)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO1Output, "-");

            // AO2 uses the same 0 to 13 table, read from 334.
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 334);
            if (readUInt16Temp == 0)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("cooling"));
            else if (readUInt16Temp == 1)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("heating"));
            else if (readUInt16Temp == 2)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("humidify"));
            else if (readUInt16Temp == 3)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("temper"));
            else if (readUInt16Temp == 4)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("humi"));
            else if (readUInt16Temp == 5)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("oa_damper"));
            else if (readUInt16Temp == 6)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("ea_damper"));
            else if (readUInt16Temp == 7)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("ra_damper"));
            else if (readUInt16Temp == 8)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("sa_damper"));
            else if (readUInt16Temp == 9)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_direct_prop"));
            else if (readUInt16Temp == 10)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_inverse_prop"));
            else if (readUInt16Temp == 11)
                UpdateTextBlock(txtSetupAO2Output, "CO₂REC");
            else if (readUInt16Temp == 12)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_damper"));
            else if (readUInt16Temp == 13)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO2Output, "-");

            // AO3 uses the same 0 to 13 table, read from 335.
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 335);
            if (readUInt16Temp == 0)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("cooling"));
            else if (readUInt16Temp == 1)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("heating"));
            else if (readUInt16Temp == 2)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("humidify"));
            else if (readUInt16Temp == 3)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("temper"));
            else if (readUInt16Temp == 4)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("humi"));
            else if (readUInt16Temp == 5)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("oa_damper"));
            else if (readUInt16Temp == 6)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("ea_damper"));
            else if (readUInt16Temp == 7)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("ra_damper"));
            else if (readUInt16Temp == 8)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("sa_damper"));
            else if (readUInt16Temp == 9)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_direct_prop"));
            else if (readUInt16Temp == 10)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_inverse_prop"));
            else if (readUInt16Temp == 11)
                UpdateTextBlock(txtSetupAO3Output, "CO₂REC");
            else if (readUInt16Temp == 12)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_damper"));
            else if (readUInt16Temp == 13)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO3Output, "-");

            // AO4 uses the same 0 to 13 table, read from 336.
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 336);
            if (readUInt16Temp == 0)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("cooling"));
            else if (readUInt16Temp == 1)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("heating"));
            else if (readUInt16Temp == 2)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("humidify"));
            else if (readUInt16Temp == 3)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("temper"));
            else if (readUInt16Temp == 4)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("humi"));
            else if (readUInt16Temp == 5)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("oa_damper"));
            else if (readUInt16Temp == 6)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("ea_damper"));
            else if (readUInt16Temp == 7)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("ra_damper"));
            else if (readUInt16Temp == 8)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("sa_damper"));
            else if (readUInt16Temp == 9)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_direct_prop"));
            else if (readUInt16Temp == 10)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_inverse_prop"));
            else if (readUInt16Temp == 11)
                UpdateTextBlock(txtSetupAO4Output, "CO₂REC");
            else if (readUInt16Temp == 12)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_damper"));
            else if (readUInt16Temp == 13)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO4Output, "-");

            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 337);
            // AO corrections are signed whole percent without scaling, so a raw -5 shows -5%.
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", readShortTemp));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 338);
            UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", readShortTemp));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 339);
            UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", readShortTemp));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 340);
            UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", readShortTemp));

            //단순기록 하한온도 :   -100~100
            //단순기록 상한온도 :   10~100
            //단순기록 하한습도 : 0~-90
            //단순기록 상한습도 : 0~-50
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 341);
            // Record limits are signed tenths, so a raw -100 shows -10.0℃ and a raw 500 shows
            // 50.0%.
            UpdateTextBlock(txtSetupRecordTempLowerLimit, string.Format("{0:F1}℃", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 342);
            UpdateTextBlock(txtSetupRecordTempUpperLimit, string.Format("{0:F1}℃", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 343);
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, string.Format("{0:F1}%", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 344);
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, string.Format("{0:F1}%", readShortTemp * 0.1));

            // DO18
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 345);
            // 0 selects the wl label and 1 selects the dehumi label.
            if (readUInt16Temp == 0)
                str = Res2Str("wl");
            else if (readUInt16Temp == 1)
                str = Res2Str("dehumi");
            // The same text goes to both the main display and the setup display, so the two always
            // agree.
            UpdateTextBlock(txtVariable, str);
            UpdateTextBlock(txtSetupDO18Output, str);        

            //냉방연동 : 0 : 순차교번, 1 : 연계순환
            //열원연동 : 0 : 순차교번, 1 : 연계순환
            //가습연동 : 0 : 순차교번, 1 : 연계순환
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 347);
            // Each alternation setting maps 0 to sequential switching and 1 to integral shift.
            // Anything else shows a dash.
            if (readUInt16Temp == 0)
                UpdateTextBlock(txtSetupCoolingAlternation, Res2Str("sequencial_switching"));
            else if (readUInt16Temp == 1)
                UpdateTextBlock(txtSetupCoolingAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupCoolingAlternation, "-");
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 348);
            if (readUInt16Temp == 0)
                UpdateTextBlock(txtSetupHeatingAlternation, Res2Str("sequencial_switching"));
            else if (readUInt16Temp == 1)
                UpdateTextBlock(txtSetupHeatingAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupHeatingAlternation, "-");
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 349);
            if (readUInt16Temp == 0)
                UpdateTextBlock(txtSetupHumidAlternation, Res2Str("sequencial_switching"));
            else if (readUInt16Temp == 1)
                UpdateTextBlock(txtSetupHumidAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupHumidAlternation, "-");


            //OA-Danmper : 0~100%
            //RA-Danmper : 0~100%
            //EA-Danmper : 0~100%
            //SA-Danmper : 0~100%
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 353); 
            // Damper positions are whole percent read with the high bit ignored, without checking
            // the 0 to 100 range in the notes.
            UpdateTextBlock(txtSetupOADamper, string.Format("{0}%", readUInt16Temp));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 354); 
            UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", readUInt16Temp));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355); 
            UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", readUInt16Temp));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356); 
            UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", readUInt16Temp));

            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 357); 
            // A monitoring sensor counts as used when its option is nonzero. When the option is
            // zero, the reading written earlier for that channel is replaced by a dash, so the
            // channel never shows a value for an unused input.
            if (readUInt16Temp > 0)
                UpdateTextBlock(txtSetupMonitoring1Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring1Sensor, Res2Str("unused"));
                UpdateTextBlock(txtMonitoring1, "-");
            }
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 358); 
            if (readUInt16Temp > 0)
                UpdateTextBlock(txtSetupMonitoring2Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring2Sensor, Res2Str("unused"));
                UpdateTextBlock(txtMonitoring2, "-");
            }
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 359); 
            if (readUInt16Temp > 0)
                UpdateTextBlock(txtSetupMonitoring3Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring3Sensor, Res2Str("unused"));
                UpdateTextBlock(txtMonitoring3, "-");
            }

            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 364); // 0~500
            // Optional sensor corrections are signed tenths and are shown even when the sensor
            // itself is disabled.
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 365); // 0~500
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 366); // 0~500
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 367); // 0~500
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 368); // 0~500
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 369); // 0~500
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", readShortTemp * 0.1));

            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 373);
            // CO2 set value and deviation are unsigned ppm shown as stored.
            UpdateTextBlock(txtSetupCO2, string.Format("{0}ppm", readUInt16Temp));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 374);
            UpdateTextBlock(txtSetupCO2Deviation, string.Format("{0}ppm", readUInt16Temp));

            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 375);
            // The CO2 correction is read signed, so a negative offset such as -30 shows as -30ppm.
            UpdateTextBlock(txtSetupCO2Correction, string.Format("{0}ppm", readShortTemp));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 380);
            // The CO2 input range limits are unsigned ppm.
            UpdateTextBlock(txtAIRangeSetupCO2LowerLimit, string.Format("{0}ppm", readUInt16Temp));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 381);
            UpdateTextBlock(txtAIRangeSetupCO2UpperLimit, string.Format("{0}ppm", readUInt16Temp));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 376);
            // Monitoring and defrost temperature corrections are signed tenths, so a raw 12 shows
            // 1.2℃.
            UpdateTextBlock(txtSetupMonitoring1Correction, string.Format("{0:F1}℃", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 377);
            UpdateTextBlock(txtSetupMonitoring2Correction, string.Format("{0:F1}℃", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 378);
            UpdateTextBlock(txtSetupMonitoring3Correction, string.Format("{0:F1}℃", readShortTemp * 0.1));
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 379);
            UpdateTextBlock(txtSetupDefrostTemperCorrection, string.Format("{0:F1}℃", readShortTemp * 0.1));

            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 298);
            // A defrost cycle of zero means unused, and any other value is hours. The defrost time
            // that follows has no unused case and is shown in minutes.
            if (readUInt16Temp == 0) UpdateTextBlock(txtDefrostSetupCycle, Res2Str("unused"));
            else UpdateTextBlock(txtDefrostSetupCycle, string.Format("{0}{1}", readUInt16Temp, Res2Str("hours")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 299);
            UpdateTextBlock(txtDefrostSetupTime, string.Format("{0}{1}", readUInt16Temp, Res2Str("minute")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 278);
            // Zero shows manual and any nonzero value shows auto.
            UpdateTextBlock(txtSetupAirBlowOPMode, (readUInt16Temp == 0) ? Res2Str("manual") : Res2Str("auto"));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 279);
            // Defrost mode codes are 0 fan, 1 heater and 2 fan with heater; any other value shows
            // unknown.
            if (readUInt16Temp == 0) str = Res2Str("fan");
            else if (readUInt16Temp == 1) str = Res2Str("heater");
            else if (readUInt16Temp == 2) str = Res2Str("fan_heater");
            else str = "unknown";
            UpdateTextBlock(txtDefrostSetupMode, str);
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 280);
            // A zero air-blow delay shows unused, and any other value shows seconds.
            UpdateTextBlock(txtDefrostSetupAirBlowDelay, (readUInt16Temp == 0) ? Res2Str("unused") : string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 282);
            // Fan proportional mode codes are 0 cooling, 1 heating and 2 constant temperature; any
            // other value shows a dash.
            if (readUInt16Temp == 0)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("cooling_mode"));
            else if (readUInt16Temp == 1)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("heating_mode"));
            else if (readUInt16Temp == 2)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("constant_temp_mode"));
            else
                UpdateTextBlock(txtFanPropSetupMode, "-");
            //최소운전 :  0% , 10~50%
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 283);
            // The minimum and maximum run percentages are shown as stored, with the high bit
            // ignored and no range check against the notes.
            UpdateTextBlock(txtFanPropSetupRunMin, string.Format("{0}%", readUInt16Temp));
            //최대운전 : 50~100%
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 284);
            UpdateTextBlock(txtFanPropSetupRunMax, string.Format("{0}%", readUInt16Temp));

            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 285);
            // The defrost operation basis is 0 unused, 1 cycle, 2 compressor run time and 3
            // temperature; anything else shows unknown.
            if (readUInt16Temp == 0) str = Res2Str("unused");
            else if (readUInt16Temp == 1) str = Res2Str("cycle");
            else if (readUInt16Temp == 2) str = Res2Str("comp_run_time");
            else if (readUInt16Temp == 3) str = Res2Str("temper");
            else str = "unknown";
            UpdateTextBlock(txtDefrostSetupOperation, str);
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 286);
            // The cooling delay is in seconds and the alarm delay in minutes. Both treat zero as
            // unused.
            UpdateTextBlock(txtDefrostSetupCoolingDelay, (readUInt16Temp == 0) ? Res2Str("unused") : string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 287);
            UpdateTextBlock(txtDefrostSetupAlarmDelay, (readUInt16Temp == 0) ? Res2Str("unused") : string.Format("{0}{1}", readUInt16Temp, Res2Str("minute")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 288);
            // Lamp control codes are 0 unused and 1 used; any other value shows a dash.
            if (readUInt16Temp == 0) UpdateTextBlock(txtLampControl, Res2Str("unused"));
            else if (readUInt16Temp == 1) UpdateTextBlock(txtLampControl, Res2Str("used"));
            else UpdateTextBlock(txtLampControl, "-");
            // This is the same address 291 as the defrost set temperature above, displayed here
            // unconditionally as tenths.
            readShortTemp = CalAddress.mGetConverterAddrToInt16(data, 291);
            UpdateTextBlock(txtDefrostSetupDefrostStart, string.Format("{0:F1}℃", readShortTemp * 0.1));
            readUInt16Temp = CalAddress.mGetConverterAddrToLowByte(data, 292);
            // The CO2 proportional minimum and maximum are read through the low-byte helper and
            // shown as whole percent.
            UpdateTextBlock(txtSetupCO2PropMin, string.Format("{0}%", readUInt16Temp));
            readUInt16Temp = CalAddress.mGetConverterAddrToLowByte(data, 293);
            UpdateTextBlock(txtSetupCO2PropMax, string.Format("{0}%", readUInt16Temp));

            // The graph is fed only after all current readings are known. Any optional sensor that
            // is off contributes the zero set at declaration, and the defrost set temperature is
            // not passed.
            UpdateRealtimeGraph(curTemp, curHumi, curCO2, curOutdoorTemp, curOutdoorHumi, curExhaustTemp, curExhaustHumi, curMixedTemp, curMixedHumi, curDefrostTemp);

            readUInt16Temp = CalAddress.mGetConverterAddrToLowByte(data, 294);
            // Humidifier type codes are 0 unused, 1 electrode, 2 heat type, 3 direct proportional
            // and 4 inverse proportional.
            if (readUInt16Temp == 0) str = Res2Str("unused");
            else if (readUInt16Temp == 1) str = Res2Str("electrode");
            else if (readUInt16Temp == 2) str = Res2Str("heat_type");
            else if (readUInt16Temp == 3) str = Res2Str("direct_prop");
            else if (readUInt16Temp == 4) str = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupHumidifierType, str);
            readUInt16Temp = CalAddress.mGetConverterAddrToLowByte(data, 295);
            // Electrode voltage codes 0 to 4 map in order to 220, 380, 440, 460 and 480 volts.
            if (readUInt16Temp == 0) str = "220V";
            else if (readUInt16Temp == 1) str = "380V";
            else if (readUInt16Temp == 2) str = "440V";
            else if (readUInt16Temp == 3) str = "460V";
            else if (readUInt16Temp == 4) str = "480V";
            UpdateTextBlock(txtSetupElectrodeVolt, str);
            readUInt16Temp = CalAddress.mGetConverterAddrToLowByte(data, 296);
            // Capacity in kg and the drain count are low-byte values shown without scaling.
            UpdateTextBlock(txtSetupElectrodeCapacity, string.Format("{0}kg", readUInt16Temp));
            readUInt16Temp = CalAddress.mGetConverterAddrToLowByte(data, 297);
            UpdateTextBlock(txtSetupElectrodeDranCount, string.Format("{0}{1}", readUInt16Temp, Res2Str("count")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 289);
            // Lamp cycle and lamp on time are whole minutes as stored.
            UpdateTextBlock(txtLampCycle, string.Format("{0}{1}", readUInt16Temp, Res2Str("minute")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 290);
            UpdateTextBlock(txtLampOn, string.Format("{0}{1}", readUInt16Temp, Res2Str("minute")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 316);
            // A zero compressor restart delay shows unused, and any other value shows seconds.
            UpdateTextBlock(txtSetupCompRestartDelay, (readUInt16Temp == 0) ? Res2Str("unused") : string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            readUInt16Temp = CalAddress.mGetConverterAddrToLowByte(data, 317);
            // For the humidifier output type, 0 shows continuity and 1 shows cycle.
            if (readUInt16Temp == 0)                
                str = Res2Str("continuity");
            else if (readUInt16Temp == 1) str = Res2Str("cycle");
            UpdateTextBlock(txtSetupHumidOutputType, str);
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 318);
            // Humidifier output time and cycle are whole seconds as stored.
            UpdateTextBlock(txtSetupHumidOutputTime, string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(txtSetupHumidOutputCycle, string.Format("{0}{1}", readUInt16Temp, Res2Str("sec")));
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 370);
            // For schedule use at 370, 0 clears bSchedudleEnable and shows unused, while 1 sets it
            // and shows used. The field is updated before RefreshSchedule runs at the end.
            if (readUInt16Temp == 0)
            {
                str = Res2Str("unused");
                bSchedudleEnable = false;
            }
            else if (readUInt16Temp == 1)
            {
                str = Res2Str("used");
                bSchedudleEnable = true;
            }
            UpdateTextBlock(txtScheduleUse, str);
            readUInt16Temp = CalAddress.mGetConverterAddrToUInt16(data, 371);
            // A step count from 1 to 10 is shown with the step label; 0 or anything above 10 shows
            // unknown.
            if (readUInt16Temp > 0 && readUInt16Temp <= 10) str = string.Format("{0}{1}", readUInt16Temp, Res2Str("step_2"));
            else str = "unknown";
            UpdateTextBlock(txtScheduleStep, str);
            // This runs last, after bSchedudleEnable, the current step text and the step count
            // have been refreshed in this same pass.
            RefreshSchedule();
        }
    }
}
