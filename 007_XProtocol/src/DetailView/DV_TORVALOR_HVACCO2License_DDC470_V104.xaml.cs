/*
 * Turns one raw status frame from the controller into the text, LEDs, state borders and images of
 * this detail view. UpdateUI reads each value from the byte array by a fixed number through
 * Util.CalAddress helpers, then scales it, maps it to a label or tests its bits, and writes it
 * through base-class helpers such as UpdateTextBlock and SetLEDForSystem. The sensor-use flags
 * read first (360 to 363) decide which outdoor, exhaust, mixed and defrost readings are shown
 * later, so those reads must stay ahead of the blocks that test them. The live readings gathered
 * along the way go to UpdateRealtimeGraph, and the method ends by setting the schedule flag and
 * calling RefreshSchedule.
 */
using System;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TORVALOR_HVACCO2License_DDC470_V104.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V104 : BaseDetailView
    {
        /// <summary>
        /// Rebuilds the whole panel from one frame on every call; nothing here depends on the
        /// previous frame except the instance flags it overwrites. The array must reach every
        /// position read below, up to the highest number used (381).
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame returns at once and leaves every control showing what the last
            // good frame wrote.
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            // value1 is signed so that readings below zero, such as sub-zero temperatures or
            // negative corrections, come out as negative numbers; value2 is used for counts,
            // percentages, delays and codes that are never negative. Both, and msg, are reused by
            // every block that follows.
            Int16 value1;
            UInt16 value2;
            string msg;

            // These start at 0 and only change when their block runs, so a sensor switched off
            // leaves its entry at 0 when the values reach UpdateRealtimeGraph at the end.
            double currentTemper = 0;
            double currentHumid = 0;
            double currentCO2 = 0;
            double currentROA = 0;
            double currentROH = 0;
            double currentEA = 0;
            double currentEH = 0;
            double currentMA = 0;
            double currentMH = 0;
            double currentDefrostTemper = 0;
            double currentDefrostTemperSet = 0;

            // Byte offset returned by mGetConverterAddressPos. Each block below reads
            // data[resultpos + 1] for the first eight flags of a number and data[resultpos] for
            // the next eight.
            int resultpos;

            /// 제상 온도 사용 여부
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 360);
            // Any nonzero value counts as "used". The result is stored in a field, so it outlasts
            // this call, and the defrost block further down tests it.
            bUseDefrost = value2 > 0;
            if (bUseDefrost)
                UpdateTextBlock(txtSetupAI4Sensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupAI4Sensor, Res2Str("unused"));
            // The same flag decides whether the defrost reading appears in the current-values
            // panel, which keeps the panel in step with the setup text written just above.
            ShowTHCurrentInCurValuesPanel(rdeDefrostTemper, bUseDefrost);

            /// 외기 사용 여부
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
            // Outdoor sensor switch. bUseOA controls whether the outdoor temperature and humidity
            // block further down runs at all.
            bUseOA = value2 > 0;
            if (bUseOA)
                UpdateTextBlock(txtSetupOutdoorSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutdoorSensor, Res2Str("unused"));
            ShowTHCurrentInCurValuesPanel(rdefOA, bUseOA);

            /// 배기 사용 여부
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
            // Exhaust sensor switch, handled the same way as the outdoor one. It gates the exhaust
            // readings further down.
            bUseEA = value2 > 0;
            if (bUseEA)
                UpdateTextBlock(txtSetupExhaustSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupExhaustSensor, Res2Str("unused"));
            ShowTHCurrentInCurValuesPanel(rdefEA, bUseEA);

            /// 혼합 사용 여부
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
            // Mixed sensor switch, handled the same way. It gates the mixed readings further down.
            bUseMA = value2 > 0;
            if (bUseMA)
                UpdateTextBlock(txtSetupMixSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupMixSensor, Res2Str("unused"));
            ShowTHCurrentInCurValuesPanel(rdefMA, bUseMA);

            /// 출력 상태
            resultpos = Util.CalAddress.mGetConverterAddressPos(207);
            // Each output relay is one bit of the byte at resultpos + 1. For example, a byte of
            // 0x09 lights the supply fan (0x01) and compressor 1 (0x08) and turns every other LED
            // in this group off.
            SetLEDForSystem(data[resultpos + 1], 0x01, imgOutputSupplyFan);
            SetLEDForSystem(data[resultpos + 1], 0x02, imgOutputReturnFan);
            SetLEDForSystem(data[resultpos + 1], 0x04, imgOutputSol1);
            SetLEDForSystem(data[resultpos + 1], 0x08, imgOutputComp1);
            SetLEDForSystem(data[resultpos + 1], 0x10, imgOutputSol2);
            SetLEDForSystem(data[resultpos + 1], 0x20, imgOutputComp2);
            SetLEDForSystem(data[resultpos + 1], 0x40, imgOutputSol3);
            SetLEDForSystem(data[resultpos + 1], 0x80, imgOutputComp3);

            // The second output group starts again at bit 0x01 in the byte for 208. Lamp through
            // HH1 use all eight bits of that byte.
            resultpos = Util.CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[resultpos + 1], 0x01, imgOutputLamp);
            SetLEDForSystem(data[resultpos + 1], 0x02, imgOutputDefrost);
            SetLEDForSystem(data[resultpos + 1], 0x04, imgOutputRH1);
            SetLEDForSystem(data[resultpos + 1], 0x08, imgOutputRH2);
            SetLEDForSystem(data[resultpos + 1], 0x10, imgOutputRH3);
            SetLEDForSystem(data[resultpos + 1], 0x20, imgOutputRH4);
            SetLEDForSystem(data[resultpos + 1], 0x40, imgOutputCO2Fan);
            SetLEDForSystem(data[resultpos + 1], 0x80, imgOutputHH1);

            // Only the four lowest bits of the byte for 209 are mapped, covering HH2, water leak,
            // water supply and alarm.
            resultpos = Util.CalAddress.mGetConverterAddressPos(209);
            SetLEDForSystem(data[resultpos + 1], 0x01, imgOutputHH2);
            SetLEDForSystem(data[resultpos + 1], 0x02, imgOutputWaterLeak);
            SetLEDForSystem(data[resultpos + 1], 0x04, imgOutputWaterSupply);
            SetLEDForSystem(data[resultpos + 1], 0x08, imgOutputAlarm);

            /// 확장 입력 콘택트
            resultpos = Util.CalAddress.mGetConverterAddressPos(312);
            // The byte for 312 is the halon alarm delay, shown further down as txtSetupHalonAlarm.
            // When it is zero the halon input counts as unused, and bHaronStop is forced to false
            // without looking at the input.
            if (data[resultpos + 1] != 0)
            {
                resultpos = Util.CalAddress.mGetConverterAddressPos(211);
                // Bit 0x04 of the low byte at 211 is the current state of the halon contact.
                bool on = (data[resultpos + 1] & 4) > 0;
                resultpos = Util.CalAddress.mGetConverterAddressPos(300);
                // Bit 0x04 of the high byte at 300 is the halon contact-point setting, the same
                // bit that is shown as txtCPHalon further down.
                bool or = (data[resultpos] & 4) > 0;

                // The stop flag is set when the input bit and the setting bit agree. Both set
                // gives true, both clear gives true, and a set input with a clear setting (or the
                // reverse) gives false.
                if (on == or)
                    bHaronStop = true;
                else
                    bHaronStop = false;
            }
            else
                bHaronStop = false;

            // The remote stop works the same way as the halon block, but uses the remote delay at
            // 313 and bit 0x08 of the same two bytes (txtCPRemote).
            resultpos = Util.CalAddress.mGetConverterAddressPos(313);
            if (data[resultpos + 1] != 0)
            {
                resultpos = Util.CalAddress.mGetConverterAddressPos(211);
                bool on = (data[resultpos + 1] & 8) > 0;
                resultpos = Util.CalAddress.mGetConverterAddressPos(300);
                bool or = (data[resultpos] & 8) > 0;

                if (on == or)
                    bRemoteStop = true;
                else
                    bRemoteStop = false;
            }
            else
                bRemoteStop = false;

            /// 현재 값
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            // Temperatures come in as signed tenths of a degree. A raw 235 becomes 23.5 and shows
            // as "23.5℃", and a raw -50 shows as "-5.0℃".
            currentTemper = value1 * 0.1;
            msg = string.Format("{0:F1}℃", currentTemper);
            UpdateTextBlock(curTemper, msg);

            // The setpoints use the same tenths scaling as the readings, but they are only
            // displayed and never kept for the graph.
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            msg = string.Format("{0:F1}℃", value1 * 0.1);
            UpdateTextBlock(curSetTemper, msg);

            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            currentHumid = value1 * 0.1;
            msg = string.Format("{0:F1}%", currentHumid);
            UpdateTextBlock(curHumid, msg);

            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            msg = string.Format("{0:F1}%", value1 * 0.1);
            UpdateTextBlock(curSetHumid, msg);

            // The four analog outputs are shown as whole percentages with no scaling, so a raw 75
            // shows as "75%".
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            UpdateTextBlock(txtAO1, string.Format("{0}%", value2));

            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(txtAO2, string.Format("{0}%", value2));

            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtAO3, string.Format("{0}%", value2));

            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(txtAO4, string.Format("{0}%", value2));

            // The three monitoring temperatures are written on every frame. The sensor-use blocks
            // at 357 to 359 further down then replace the text with "-" when a sensor is off, so
            // those blocks must stay after these writes.
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            msg = string.Format("{0:F1}℃", value1 * 0.1);
            UpdateTextBlock(txtMonitoring1, msg);

            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            msg = string.Format("{0:F1}℃", value1 * 0.1);
            UpdateTextBlock(txtMonitoring2, msg);

            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            msg = string.Format("{0:F1}℃", value1 * 0.1);
            UpdateTextBlock(txtMonitoring3, msg);

            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            // CO2 is in whole ppm with no scaling. It is kept as a double only so that it can go
            // to the graph with the other readings.
            currentCO2 = value1;
            msg = string.Format("{0}ppm", currentCO2);
            UpdateTextBlock(curCO2, msg);

            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            msg = string.Format("{0}ppm", value1);
            UpdateTextBlock(curSetCO2, msg);

            /// 제상 온도
            if (bUseDefrost)
            {
                // These readings are only written when the defrost sensor is used. Otherwise the
                // two text blocks are not touched by this call, and currentDefrostTemper stays 0
                // for the graph.
                value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
                currentDefrostTemper = value1 * 0.1;
                UpdateTextBlock(curDefrostTemper, string.Format("{0:F1}℃", currentDefrostTemper));

                value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
                currentDefrostTemperSet = value1 * 0.1;
                UpdateTextBlock(curDefrostTemperSet, string.Format("{0:F1}℃", currentDefrostTemperSet));
            }

            /// 스케줄러 현재 진행 스텝
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            // The frame counts steps from zero and the display counts from one, so a raw 0 shows
            // as step 1 and a raw 9 as step 10. Any value of 10 or more shows "unknown".
            if (value2 >= 0 && value2 < 10)
                UpdateTextBlock(txtScheduleCurrentStep, string.Format("{0}: {1}{2}", Res2Str("schedule_current_step"), value2 + 1, Res2Str("step_2")));
            else
                UpdateTextBlock(txtScheduleCurrentStep, "unknown");

            /// 스케줄러 현재 스텝 설정 시간
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            UpdateTextBlock(txtScheduleSetTime, string.Format("{0}: {1}{2}", Res2Str("schedule_current_step_set_time"), value2, Res2Str("hours")));

            /// 스케줄러 현재 스텝 남은 시간
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            // Integer division truncates the remaining value, so a raw 150 displays as 2 and a raw
            // 59 displays as 0.
            UpdateTextBlock(txtScheduleRemainTime, string.Format("{0}: {1}{2}", Res2Str("schedule_current_step_remain_time"), value2/ 60, Res2Str("hours")));

            // Outdoor temperature and humidity are read only while bUseOA is set. When it is
            // clear, the text blocks are not written and currentROA and currentROH stay 0.
            if (bUseOA)
            {
                value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
                currentROA = value1 * 0.1;
                // The value at 361 is read again here. A zero would show "-" in place of the
                // number.
                value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
                if (value2 == 0)
                    msg = "-";
                else
                    msg = string.Format("{0:F1}℃", currentROA);
                UpdateTextBlock(curOutdoorTemper, msg);

                value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
                currentROH = value1 * 0.1;
                value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
                if (value2 == 0)
                    msg = "-";
                else
                    msg = string.Format("{0:F1}%", currentROH);
                UpdateTextBlock(curOutdoorHumi, msg);
            }
            if (bUseEA)
            {
                value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
                currentEA = value1 * 0.1;
                value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
                if (value2 == 0)
                    msg = "-";
                else
                    msg = string.Format("{0:F1}℃", currentEA);
                UpdateTextBlock(curExhaustTemper, msg);

                value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
                currentEH = value1 * 0.1;
                value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
                if (value2 == 0)
                    msg = "-";
                else
                    msg = string.Format("{0:F1}%", currentEH);
                UpdateTextBlock(curExhaustHumi, msg);
            }
            if (bUseMA)
            {
                value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
                currentMA = value1 * 0.1;
                value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
                if (value2 == 0)
                    msg = "-";
                else
                    msg = string.Format("{0:F1}℃", currentMA);
                UpdateTextBlock(curMixedTemper, msg);

                value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
                currentMH = value1 * 0.1;
                value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
                if (value2 == 0)
                    msg = "-";
                else
                    msg = string.Format("{0:F1}%", currentMH);
                UpdateTextBlock(curMixedHumi, msg);
            }

            /// Night Mode 
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 239);
            // Any nonzero value at 239 shows the night-mode image, and zero hides it.
            if (value2 == 0)
                ShowControl(imgNightMode, false);
            else
                ShowControl(imgNightMode, true);

            /// 강제 제상까지 남은 시간
            bool startDefrost = Util.CalAddress.mGetDataBit(data, 244, 2);
            // Bit 2 of 244 picks which countdown is shown. When it is set, positions 240 and 241
            // are shown as minutes and seconds; when it is clear, 242 and 243 are shown as hours
            // and minutes.
            if (startDefrost)
                msg = string.Format("{0} : {1}{2} {3}{4}", Res2Str("remain_time_stop_to_defrost"), 
                    Util.CalAddress.mGetConverterAddrToUInt16(data, 240), Res2Str("minute"), Util.CalAddress.mGetConverterAddrToUInt16(data, 241), Res2Str("sec"));
            else
                msg = string.Format("{0} : {1}{2} {3}{4}", Res2Str("remain_time_start_to_defrost"),
                    Util.CalAddress.mGetConverterAddrToUInt16(data, 242), Res2Str("hours"), Util.CalAddress.mGetConverterAddrToUInt16(data, 243), Res2Str("minute"));
            UpdateTextBlock(txtDefrostTime, msg);

            // A nonzero value at 244 shows outage recovery in seconds. Otherwise a nonzero value
            // at 245 shows the stop delay, and if both are zero the text is cleared to an empty
            // string.
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 244);
            if (value2 > 0)
                UpdateTextBlock(txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("outage_recovery"), value2, Res2Str("sec")));
            else
            {
                value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 245);
                if (value2 > 0)
                    UpdateTextBlock(txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("stop_delay"), value2, Res2Str("sec")));
                else
                    UpdateTextBlock(txtOutageRecovery, "");
            }

            /// Contact Data
            resultpos = Util.CalAddress.mGetConverterAddressPos(252);
            // Bit 0x01 of the contact byte drives the power button image and bit 0x02 the
            // forced-defrost image. The helpers are given the byte and the mask rather than a
            // bool.
            SetImagePowerButton(imgPower, data[resultpos + 1], 0x01);
            SetImageDefrostButton(imgForcedDefrost, data[resultpos + 1], 0x02);

            // Bits 0x04 to 0x20 of the same byte switch the cooling, heating, humidify and
            // dehumidify indicators. Each bit is tested on its own, so several modes can be shown
            // active together.
            if ((data[resultpos + 1] & 0x04) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            if ((data[resultpos + 1] & 0x08) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);

            if ((data[resultpos + 1] & 0x10) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);

            if ((data[resultpos + 1] & 0x20) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);

            /// 전체 경보
            resultpos = Util.CalAddress.mGetConverterAddressPos(253);
            // Warnings take sixteen bits at 253. The byte at resultpos + 1 holds the first eight,
            // from the supply fan to AI4.
            SetLEDForWarning(data[resultpos + 1], 0x01, imgWarnSupplyFan);
            SetLEDForWarning(data[resultpos + 1], 0x02, imgWarnReturnFan);
            SetLEDForWarning(data[resultpos + 1], 0x04, imgWarnCO2Sensor);
            SetLEDForWarning(data[resultpos + 1], 0x08, imgWarnNeedWater);
            SetLEDForWarning(data[resultpos + 1], 0x10, imgWarnAI1);
            SetLEDForWarning(data[resultpos + 1], 0x20, imgWarnAI2);
            SetLEDForWarning(data[resultpos + 1], 0x40, imgWarnAI3);
            SetLEDForWarning(data[resultpos + 1], 0x80, imgWarnAI4);

            // The byte at resultpos holds the next eight warnings, from AI5 to humidify. For
            // example, 0x05 in this byte lights AI5 (0x01) and compressor 1 (0x04).
            SetLEDForWarning(data[resultpos], 0x01, imgWarnAI5);
            SetLEDForWarning(data[resultpos], 0x02, imgWarnAI6);
            SetLEDForWarning(data[resultpos], 0x04, imgWarnComp1);
            SetLEDForWarning(data[resultpos], 0x08, imgWarnComp2);
            SetLEDForWarning(data[resultpos], 0x10, imgWarnComp3);
            SetLEDForWarning(data[resultpos], 0x20, imgWarnLamp);
            SetLEDForWarning(data[resultpos], 0x40, imgWarnHeating);
            SetLEDForWarning(data[resultpos], 0x80, imgWarnHumidify);

            // The second warning word at 254 follows the same split. The low byte holds water leak
            // to water supply.
            resultpos = Util.CalAddress.mGetConverterAddressPos(254);
            SetLEDForWarning(data[resultpos + 1], 0x01, imgWarnWaterLeak);
            SetLEDForWarning(data[resultpos + 1], 0x02, imgWarnWaterLevelSensor);
            SetLEDForWarning(data[resultpos + 1], 0x04, imgWarnDran);
            SetLEDForWarning(data[resultpos + 1], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[resultpos + 1], 0x10, imgWarnHighTemper);
            SetLEDForWarning(data[resultpos + 1], 0x20, imgWarnLowHumi);
            SetLEDForWarning(data[resultpos + 1], 0x40, imgWarnHighHumi);
            SetLEDForWarning(data[resultpos + 1], 0x80, imgWarnWaterSupply);

            // The high byte of 254 holds the differential pressure, over-current and six
            // external-sensor warnings.
            SetLEDForWarning(data[resultpos], 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(data[resultpos], 0x02, imgWarnOverCurent);
            SetLEDForWarning(data[resultpos], 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[resultpos], 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[resultpos], 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[resultpos], 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[resultpos], 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[resultpos], 0x80, imgWarnMixedHumiSensor);

            /// 설정 항목

            //256
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            // For the delay settings from 256 to 261, 0 means "unused" and any other value is
            // shown in seconds, so a raw 30 shows "30" followed by the sec label.
            if (value1 == 0)
                UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}{1}", value1, Res2Str("sec")));

            //257
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            if (value1 == 0)
                UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", value1, Res2Str("sec")));

            //258
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            if (value1 == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", value1, Res2Str("sec")));

            //259
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            if (value1 == 0)
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}{1}", value1, Res2Str("sec")));

            //260
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            if (value1 == 0)
                UpdateTextBlock(txtSetupHumidDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHumidDelay, string.Format("{0}{1}", value1, Res2Str("sec")));

            //261
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            if (value1 == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", value1, Res2Str("sec")));

            //262
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            // The temperature alarm limits use -201 as their "unused" marker. Any other value goes
            // through the tenths scaling, so a raw 350 shows as "35.0℃".
            if (value1 == -201)
                UpdateTextBlock(txtSetupHighTempAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighTempAlarm, string.Format("{0:F1}℃", value1 * 0.1));

            //263
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            if (value1 == -201)
                UpdateTextBlock(txtSetupLowTempAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTempAlarm, string.Format("{0:F1}℃", value1 * 0.1));

            //264
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            // The humidity alarm limits use -1 as their "unused" marker instead of -201. Other
            // values are tenths of a percent.
            if (value1 == -1)
                UpdateTextBlock(txtSetupHighHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighHumidAlarm, string.Format("{0:F1}%", value1 * 0.1));

            //265
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 265);
            if (value1 == -1)
                UpdateTextBlock(txtSetuplowHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetuplowHumidAlarm, string.Format("{0:F1}%", value1 * 0.1));

            //266
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
            // Here 0 means "unused", so 0.0℃ cannot be displayed as a real dehumidify stop
            // temperature.
            if (value1 == 0)
                UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", value1 * 0.1));

            //267
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            // The setpoints and deviations from 267 to 272 have no "unused" marker; every value is
            // shown through the tenths scaling.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", value1 * 0.1));

            //268
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 268);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", value1 * 0.1));

            //269
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 269);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", value1 * 0.1));

            //270
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 270);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", value1 * 0.1));

            //271
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 271);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", value1 * 0.1));

            //272
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 272);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", value1 * 0.1));

            //273
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 273);
            // The exact codes must be tested before the ">= 1" branch. Code 5 is inverse, 4 is
            // direct, and any other positive value is a step count, so 2 shows "2" followed by the
            // step label. Zero and negatives show "unused".
            if (value1 == 5)
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("inverse_prop"));
            else if (value1 == 4)
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("direct_prop"));
            else if (value1 >= 1)
                UpdateTextBlock(txtSetupCoolingStep, string.Format("{0}{1}", value1, Res2Str("step")));
            else
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("unused"));

            //274
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
            // Code 2 and code 1 each map to a label, and every other value, 0 included, shows
            // "unused".
            if (value1 == 2)
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("heating_defrost"));
            else if (value1 == 1)
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("cooling_defrost"));
            else
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("unused"));

            //275
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            // Heating uses different codes from cooling: 6 is inverse and 5 is direct. Any other
            // positive value is shown as a step count.
            if (value1 == 6)
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("inverse_prop"));
            else if (value1 == 5)
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("direct_prop"));
            else if (value1 >= 1)
                UpdateTextBlock(txtSetupHeatingStep, string.Format("{0}{1}", value1, Res2Str("step")));
            else
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));

            //276
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 276);

            // Only 0, 1 and 2 are recognised. Any other value, negatives included, shows the fixed
            // text "unKnown".
            if (value1 == 0)
                UpdateTextBlock(txtSetupHumidStep, Res2Str("unused"));
            else if (value1 == 1)
                UpdateTextBlock(txtSetupHumidStep, string.Format("{0}{1}", value1, Res2Str("step")));
            else if (value1 == 2)
                UpdateTextBlock(txtSetupHumidStep, string.Format("{0}{1}", value1, Res2Str("step")));
            else
                UpdateTextBlock(txtSetupHumidStep, "unKnown");

            //277
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
            // Only a value of exactly 1 counts as "used"; every other value shows "unused".
            if (value1 == 1)
                UpdateTextBlock(txtSetupCoolingHumid, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupCoolingHumid, Res2Str("unused"));

            // 콘텍 포인트 읽기
            resultpos = Util.CalAddress.mGetConverterAddressPos(300);

            // SetContactPoint receives the whole array and a byte index rather than a single byte.
            // Bits 0x01 to 0x80 of the byte at resultpos + 1 map to eight outputs.
            SetContactPoint(data, resultpos + 1, 0x01, txtCPSF);
            SetContactPoint(data, resultpos + 1, 0x02, txtCPRF);
            SetContactPoint(data, resultpos + 1, 0x04, txtCPComp1);
            SetContactPoint(data, resultpos + 1, 0x08, txtCPComp2);
            SetContactPoint(data, resultpos + 1, 0x10, txtCPComp3);
            SetContactPoint(data, resultpos + 1, 0x20, txtCPLamp);
            SetContactPoint(data, resultpos + 1, 0x40, txtCPRH);
            SetContactPoint(data, resultpos + 1, 0x80, txtCPHH);

            // The byte at resultpos supplies six more contact points using bits 0x01 to 0x20. Bits
            // 0x04 and 0x08 are the same bits that the halon and remote stop checks compare with.
            SetContactPoint(data, resultpos, 0x01, txtCPWaterLeak);
            SetContactPoint(data, resultpos, 0x02, txtCPDP);
            SetContactPoint(data, resultpos, 0x04, txtCPHalon);
            SetContactPoint(data, resultpos, 0x08, txtCPRemote);
            SetContactPoint(data, resultpos, 0x10, txtCPWaterLevel1);
            SetContactPoint(data, resultpos, 0x20, txtCPWaterLevel2);

            /// 알람 지연 시간

            //302
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 302);
            // For the alarm delays at 302 and 303, 0 means "unused" and any other value is shown
            // in seconds. These two are read as signed values.
            if (value1 == 0)
                UpdateTextBlock(txtSetupSFAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupSFAlarm, string.Format("{0}{1}", value1, Res2Str("sec")));

            //303
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 303);
            if (value1 == 0)
                UpdateTextBlock(txtSetupRFAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRFAlarm, string.Format("{0}{1}", value1, Res2Str("sec")));

            //304
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            // From 304 on the alarm delays are read unsigned. The rule is the same: 0 means
            // "unused", and any other value is shown in seconds.
            if (value2 == 0)
                UpdateTextBlock(txtSetupCompAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompAlarm, string.Format("{0}{1}", value2, Res2Str("sec")));

            //305
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (value2 == 0)
                UpdateTextBlock(txtSetupComp2Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupComp2Alarm, string.Format("{0}{1}", value2, Res2Str("sec")));

            //306
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 306);
            if (value2 == 0)
                UpdateTextBlock(txtSetupComp3Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupComp3Alarm, string.Format("{0}{1}", value2, Res2Str("sec")));
            
            //307
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
            if (value2 == 0)
                UpdateTextBlock(txtSetupLampAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLampAlarm, string.Format("{0}{1}", value2, Res2Str("sec")));

            //308
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
            if (value2 == 0)
                UpdateTextBlock(txtSetupHeatingAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingAlarm, string.Format("{0}{1}", value2, Res2Str("sec")));

            //309
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 309);
            if (value2 == 0)
                UpdateTextBlock(txtSetupHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHumidAlarm, string.Format("{0}{1}", value2, Res2Str("sec")));

            //310
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 310);
            // Positions 310 to 315 are read through the IgnoreHighBit helper. The halon and remote
            // stop checks at the top use the bytes at 312 and 313.
            if (value2 == 0)
                UpdateTextBlock(txtSetupLeakAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLeakAlarm, string.Format("{0}{1}", value2, Res2Str("sec")));

            //311
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 311);
            if (value2 == 0)
                UpdateTextBlock(txtSetupDPAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDPAlarm, string.Format("{0}{1}", value2, Res2Str("sec")));

            //312
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 312);
            if (value2 == 0)
                UpdateTextBlock(txtSetupHalonAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHalonAlarm, string.Format("{0}{1}", value2, Res2Str("sec")));

            //313
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 313);
            if (value2 == 0)
                UpdateTextBlock(txtSetupRemoteAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRemoteAlarm, string.Format("{0}{1}", value2, Res2Str("sec")));

            //314
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 314);
            if (value2 == 0)
                UpdateTextBlock(txtSetupWaterLevel1Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWaterLevel1Alarm, string.Format("{0}{1}", value2, Res2Str("sec")));

            //315
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);
            if (value2 == 0)
                UpdateTextBlock(txtSetupWaterLevel2Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWaterLevel2Alarm, string.Format("{0}{1}", value2, Res2Str("sec")));

            /// 온습도 보정

            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            // The temperature and humidity corrections are signed tenths. A raw -15 shows as
            // "-1.5℃" or "-1.5%".
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", value1 * 0.1));

            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", value1 * 0.1));

            ///    누적 운전 시간
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            // The run-hour counters are unsigned and unscaled, and each is shown with the hours
            // label.
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", value2, Res2Str("hours")));
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", value2, Res2Str("hours")));
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", value2, Res2Str("hours")));
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 326);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", value2, Res2Str("hours")));
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 327);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", value2, Res2Str("hours")));
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 328);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", value2, Res2Str("hours")));
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 329);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", value2, Res2Str("hours")));
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 330);
            UpdateTextBlock(txtCO2FanAccumTime, string.Format("{0}{1}", value2, Res2Str("hours")));
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 331);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", value2, Res2Str("hours")));
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 332);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", value2, Res2Str("hours")));

            //333
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 333);
            // AO1 function code. The values 0 to 13 map to labels; code 11 uses the fixed text
            // "CO₂REC" instead of a resource, and anything above 13 shows "-". AO2 to AO4 below
            // use the same table.
            if (value2 == 0)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("cooling"));
            else if (value2 == 1)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("heating"));
            else if (value2 == 2)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("humidify"));
            else if (value2 == 3)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("temper"));
            else if (value2 == 4)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("humi"));
            else if (value2 == 5)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("oa_damper"));
            else if (value2 == 6)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("ea_damper"));
            else if (value2 == 7)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("ra_damper"));
            else if (value2 == 8)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("sa_damper"));
            else if (value2 == 9)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_direct_prop"));
            else if (value2 == 10)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_inverse_prop"));
            else if (value2 == 11)
                UpdateTextBlock(txtSetupAO1Output, "CO₂REC");
            else if (value2 == 12)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_damper"));
            else if (value2 == 13)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO1Output, "-");

            //334
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 334);
            // AO2 function code, decoded with the same 0 to 13 table as AO1.
            if (value2 == 0)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("cooling"));
            else if (value2 == 1)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("heating"));
            else if (value2 == 2)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("humidify"));
            else if (value2 == 3)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("temper"));
            else if (value2 == 4)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("humi"));
            else if (value2 == 5)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("oa_damper"));
            else if (value2 == 6)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("ea_damper"));
            else if (value2 == 7)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("ra_damper"));
            else if (value2 == 8)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("sa_damper"));
            else if (value2 == 9)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_direct_prop"));
            else if (value2 == 10)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_inverse_prop"));
            else if (value2 == 11)
                UpdateTextBlock(txtSetupAO2Output, "CO₂REC");
            else if (value2 == 12)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_damper"));
            else if (value2 == 13)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO2Output, "-");

            //335
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 335);
            if (value2 == 0)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("cooling"));
            else if (value2 == 1)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("heating"));
            else if (value2 == 2)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("humidify"));
            else if (value2 == 3)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("temper"));
            else if (value2 == 4)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("humi"));
            else if (value2 == 5)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("oa_damper"));
            else if (value2 == 6)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("ea_damper"));
            else if (value2 == 7)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("ra_damper"));
            else if (value2 == 8)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("sa_damper"));
            else if (value2 == 9)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_direct_prop"));
            else if (value2 == 10)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_inverse_prop"));
            else if (value2 == 11)
                UpdateTextBlock(txtSetupAO3Output, "CO₂REC");
            else if (value2 == 12)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_damper"));
            else if (value2 == 13)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO3Output, "-");

            //336
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 336);
            if (value2 == 0)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("cooling"));
            else if (value2 == 1)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("heating"));
            else if (value2 == 2)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("humidify"));
            else if (value2 == 3)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("temper"));
            else if (value2 == 4)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("humi"));
            else if (value2 == 5)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("oa_damper"));
            else if (value2 == 6)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("ea_damper"));
            else if (value2 == 7)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("ra_damper"));
            else if (value2 == 8)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("sa_damper"));
            else if (value2 == 9)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_direct_prop"));
            else if (value2 == 10)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_inverse_prop"));
            else if (value2 == 11)
                UpdateTextBlock(txtSetupAO4Output, "CO₂REC");
            else if (value2 == 12)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_damper"));
            else if (value2 == 13)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO4Output, "-");

            //337
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 337);
            // The AO corrections are signed whole percentages with no scaling, so a raw -5 shows
            // as "-5%".
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", value1));

            //338
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 338);
            UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", value1));

            //339
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 339);
            UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", value1));

            //340
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 340);
            UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", value1));

            //341
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 341);
            // The recording limits from 341 to 344 are signed tenths, shown as degrees or as
            // percent.
            UpdateTextBlock(txtSetupRecordTempLowerLimit, string.Format("{0:F1}℃", value1 * 0.1));

            //342
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 342);
            UpdateTextBlock(txtSetupRecordTempUpperLimit, string.Format("{0:F1}℃", value1 * 0.1));

            //343
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, string.Format("{0:F1}%", value1 * 0.1));

            //344
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 344);
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, string.Format("{0:F1}%", value1 * 0.1));

            //345
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 345);
            if (value2 == 0)
                msg = Res2Str("wl");
            else if (value2 == 1)
                msg = Res2Str("dehumi");

            // The same label goes to two text blocks, the variable output display and the DO18
            // setup entry.
            UpdateTextBlock(txtVariable, msg);
            UpdateTextBlock(txtSetupDO18Output, msg);

            //347
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 347);
            // For the three alternation settings, 0 means sequential switching, 1 means integral
            // shift, and any other value shows "-".
            if (value2 == 0)
                UpdateTextBlock(txtSetupCoolingAlternation, Res2Str("sequencial_switching"));
            else if (value2 == 1)
                UpdateTextBlock(txtSetupCoolingAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupCoolingAlternation, "-");

            //348
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 348);
            if (value2 == 0)
                UpdateTextBlock(txtSetupHeatingAlternation, Res2Str("sequencial_switching"));
            else if (value2 == 1)
                UpdateTextBlock(txtSetupHeatingAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupHeatingAlternation, "-");

            //349
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 349);
            if (value2 == 0)
                UpdateTextBlock(txtSetupHumidAlternation, Res2Str("sequencial_switching"));
            else if (value2 == 1)
                UpdateTextBlock(txtSetupHumidAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupHumidAlternation, "-");

            //353
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 353);
            // The damper openings from 353 to 356 are shown as whole percentages with no scaling.
            UpdateTextBlock(txtSetupOADamper, string.Format("{0}%", value2));
            
            //354
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 354);
            UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", value2));

            //355
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
            UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", value2));

            //356
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
            UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", value2));
            
            //357
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 357);
            // A nonzero value marks monitoring sensor 1 as used. Zero also replaces the reading
            // written earlier in this call with "-".
            if (value2 > 0)
                UpdateTextBlock(txtSetupMonitoring1Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring1Sensor, Res2Str("unused"));
                // This overwrites the text written for txtMonitoring1 earlier in this call, which
                // is why this block must come after the current-value block.
                UpdateTextBlock(txtMonitoring1, "-");
            }

            //358
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 358);
            if (value2 > 0)
                UpdateTextBlock(txtSetupMonitoring2Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring2Sensor, Res2Str("unused"));
                UpdateTextBlock(txtMonitoring2, "-");
            }

            //359
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 359);
            if (value2 > 0)
                UpdateTextBlock(txtSetupMonitoring3Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring3Sensor, Res2Str("unused"));
                UpdateTextBlock(txtMonitoring3, "-");
            }

            //364
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            // The outdoor, exhaust and mixed sensor corrections from 364 to 369 are signed tenths
            // and are shown even when their sensor is switched off.
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", value1 * 0.1));

            //365
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", value1 * 0.1));

            //366
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", value1 * 0.1));

            //367
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", value1 * 0.1));

            //368
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", value1 * 0.1));

            //369
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", value1 * 0.1));

            //373
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 373);
            // The CO2 setpoint and deviation are unsigned whole ppm. The correction at 375 is read
            // signed, so it can be negative.
            UpdateTextBlock(txtSetupCO2, string.Format("{0}ppm", value2));

            //374
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 374);
            UpdateTextBlock(txtSetupCO2Deviation, string.Format("{0}ppm", value2));

            //375
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            UpdateTextBlock(txtSetupCO2Correction, string.Format("{0}ppm", value1));

            //380
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 380);
            // The CO2 input range limits at 380 and 381 are unsigned whole ppm.
            UpdateTextBlock(txtAIRangeSetupCO2LowerLimit, string.Format("{0}ppm", value2));

            //381
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 381);
            UpdateTextBlock(txtAIRangeSetupCO2UpperLimit, string.Format("{0}ppm", value2));

            //376
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 376);
            // The monitoring and defrost sensor corrections from 376 to 379 are signed tenths of a
            // degree.
            UpdateTextBlock(txtSetupMonitoring1Correction, string.Format("{0:F1}℃", value1 * 0.1));

            //377
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 377);
            UpdateTextBlock(txtSetupMonitoring2Correction, string.Format("{0:F1}℃", value1 * 0.1));

            //378
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 378);
            UpdateTextBlock(txtSetupMonitoring3Correction, string.Format("{0:F1}℃", value1 * 0.1));

            //379
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 379);
            UpdateTextBlock(txtSetupDefrostTemperCorrection, string.Format("{0:F1}℃", value1 * 0.1));

            //298
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 298);
            // For the defrost cycle, 0 means "unused" and any other value is shown in hours. The
            // defrost time at 299 below has no "unused" case.
            if (value2 == 0)
                UpdateTextBlock(txtDefrostSetupCycle, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupCycle, string.Format("{0}{1}", value2, Res2Str("hours")));

            //299
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 299);
            UpdateTextBlock(txtDefrostSetupTime, string.Format("{0}{1}", value2, Res2Str("minute")));

            //278
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            // Only 0 means manual; every nonzero value shows auto.
            UpdateTextBlock(txtSetupAirBlowOPMode, value2 == 0 ? Res2Str("manual") : Res2Str("auto"));

            //279
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            // Defrost mode: 0 is fan, 1 is heater, 2 is fan plus heater, and any other value shows
            // "unknown".
            if (value2 == 0)
                msg = Res2Str("fan");
            else if(value2 == 1)
                msg = Res2Str("heater");
            else if(value2 == 2)
                msg = Res2Str("fan_heater");
            else
                msg = "unknown";
            UpdateTextBlock(txtDefrostSetupMode, msg);

            //280
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            // The air-blow delay follows the usual rule: 0 means "unused", and any other value is
            // shown in seconds.
            UpdateTextBlock(txtDefrostSetupAirBlowDelay, value2 == 0 ? Res2Str("unused") : string.Format("{0}{1}", value2, Res2Str("sec")));

            //282
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 282);
            // Fan proportional mode: the values 0 to 2 map to the cooling, heating and
            // constant-temperature modes, and any other value shows "-".
            if (value2 == 0)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("cooling_mode"));
            else if (value2 == 1)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("heating_mode"));
            else if (value2 == 2)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("constant_temp_mode"));
            else
                UpdateTextBlock(txtFanPropSetupMode, "-");

            //283
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 283);
            // The minimum and maximum fan run values at 283 and 284 are whole percentages.
            UpdateTextBlock(txtFanPropSetupRunMin, string.Format("{0}%", value2));

            //284
            value2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 284);
            UpdateTextBlock(txtFanPropSetupRunMax, string.Format("{0}%", value2));

            //285
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 285);
            // Defrost operation: 0 is unused, 1 is cycle, 2 is compressor run time, 3 is
            // temperature, and any other value shows "unknown".
            if (value2 == 0)
                msg = Res2Str("unused");
            else if (value2 == 1)
                msg = Res2Str("cycle");
            else if (value2 == 2)
                msg = Res2Str("comp_run_time");
            else if (value2 == 3)
                msg = Res2Str("temper");
            else
                msg = "unknown";
            UpdateTextBlock(txtDefrostSetupOperation, msg);

            //286
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 286);
            UpdateTextBlock(txtDefrostSetupCoolingDelay, value2 == 0 ? Res2Str("unused") : string.Format("{0}{1}", value2, Res2Str("sec")));

            //287
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 287);
            UpdateTextBlock(txtDefrostSetupAlarmDelay, value2 == 0 ? Res2Str("unused") : string.Format("{0}{1}", value2, Res2Str("minute")));

            //288
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 288);
            // Lamp control: 0 is unused, 1 is used, and any other value shows "-".
            if (value2 == 0)
                UpdateTextBlock(txtLampControl, Res2Str("unused"));
            else if (value2 == 1)
                UpdateTextBlock(txtLampControl, Res2Str("used"));
            else
                UpdateTextBlock(txtLampControl, "-");

            //291
            value1 = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            // This is the same position 291 that the defrost block reads, shown here as a setting
            // whether or not the defrost sensor is used.
            UpdateTextBlock(txtDefrostSetupDefrostStart, string.Format("{0:F1}℃", value1 * 0.1));

            //292
            value2 = Util.CalAddress.mGetConverterAddrToLowByte(data, 292);
            // The CO2 proportional minimum and maximum take only the low byte of their number, so
            // the displayed percentage cannot go above 255.
            UpdateTextBlock(txtSetupCO2PropMin, string.Format("{0}%", value2));

            //293
            value2 = Util.CalAddress.mGetConverterAddrToLowByte(data, 293);
            UpdateTextBlock(txtSetupCO2PropMax, string.Format("{0}%", value2));

            // Every reading is final by this point. Entries whose sensor is off, or whose block
            // was skipped, reach the graph as 0.
            UpdateRealtimeGraph(currentTemper
                , currentHumid
                , currentCO2
                , currentROA
                , currentROH
                , currentEA
                , currentEH
                , currentMA
                , currentMH
                , currentDefrostTemper);

            // 가습기 종류
            value2 = Util.CalAddress.mGetConverterAddrToLowByte(data, 294);
            // Humidifier type is taken from the low byte: 0 is unused, 1 is electrode, 2 is heat
            // type, 3 is direct and 4 is inverse proportional.
            if (value2 == 0)
                msg = Res2Str("unused");
            else if (value2 == 1)
                msg = Res2Str("electrode");
            else if (value2 == 2)
                msg = Res2Str("heat_type");
            else if (value2 == 3)
                msg = Res2Str("direct_prop");
            else if (value2 == 4)
                msg = Res2Str("inverse_prop");

            UpdateTextBlock(txtSetupHumidifierType, msg);

            // 전극 전원
            value2 = Util.CalAddress.mGetConverterAddrToLowByte(data, 295);
            // The low byte at 295 selects the electrode supply voltage. Codes 0 to 4 map to fixed
            // voltage strings rather than resources.
            if (value2 == 0)
                msg = "220V";
            else if (value2 == 1)
                msg = "380V";
            else if (value2 == 2)
                msg = "440V";
            else if (value2 == 3)
                msg = "460V";
            else if(value2 == 4)
                msg = "480V";

            UpdateTextBlock(txtSetupElectrodeVolt, msg);

            // 전극 가습기 입력
            value2 = Util.CalAddress.mGetConverterAddrToLowByte(data, 296);
            // The electrode capacity and drain count are low bytes, shown as whole numbers with
            // their unit.
            UpdateTextBlock(txtSetupElectrodeCapacity, string.Format("{0}kg", value2));

            // 전극 가습기 드레인 회수
            value2 = Util.CalAddress.mGetConverterAddrToLowByte(data, 297);
            UpdateTextBlock(txtSetupElectrodeDranCount, string.Format("{0}{1}", value2, Res2Str("count")));

            // 조명 동작간격
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 289);
            // The lamp interval and on time at 289 and 290 are unsigned minutes with no "unused"
            // case.
            UpdateTextBlock(txtLampCycle, string.Format("{0}{1}", value2, Res2Str("minute")));

            // 조명 동작시간
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 290);
            UpdateTextBlock(txtLampOn, string.Format("{0}{1}", value2, Res2Str("minute")));

            //316
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            // For the compressor restart delay, 0 means "unused" and any other value is shown in
            // seconds.
            UpdateTextBlock(txtSetupCompRestartDelay, value2 == 0 ? Res2Str("unused") : string.Format("{0}{1}", value2, Res2Str("sec")));

            //317
            value2 = Util.CalAddress.mGetConverterAddrToLowByte(data, 317);
            // Humid output type from the low byte: 0 is continuous and 1 is cycle.
            if (value2 == 0)
                msg = Res2Str("continuity");
            else if(value2 == 1)
                msg = Res2Str("cycle");
            UpdateTextBlock(txtSetupHumidOutputType, msg);

            //318
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            // The humid output time and cycle at 318 and 319 are unsigned seconds with no "unused"
            // case.
            UpdateTextBlock(txtSetupHumidOutputTime, string.Format("{0}{1}", value2, Res2Str("sec")));

            //319
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(txtSetupHumidOutputCycle, string.Format("{0}{1}", value2, Res2Str("sec")));

            //370
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 370);
            // Schedule use: 0 clears bSchedudleEnable and shows "unused", and 1 sets the flag and
            // shows "used". The flag is a field, so it outlasts this call.
            if (value2 == 0)
            {
                msg = Res2Str("unused");
                bSchedudleEnable = false;
            }
            else if (value2 == 1)
            {
                msg = Res2Str("used");
                bSchedudleEnable = true;
            }
            UpdateTextBlock(txtScheduleUse, msg);

            //371
            value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 371);
            // The step count is accepted from 1 to 10. Zero or anything above 10 shows "unknown".
            if (value2 > 0 && value2 <= 10)
                msg = string.Format("{0}{1}", value2, Res2Str("step_2"));
            else
                msg = "unknown";
            UpdateTextBlock(txtScheduleStep, msg);

            // Runs last, after bSchedudleEnable and the schedule texts for this frame have been
            // written.
            RefreshSchedule();
        }
    }
}
