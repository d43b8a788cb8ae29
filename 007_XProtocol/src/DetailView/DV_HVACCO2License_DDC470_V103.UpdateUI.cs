/*
 * Refreshes an HVAC controller detail view from one raw status buffer. UpdateUI reads numbered
 * addresses through the Util.CalAddress helpers, scales or maps each value, and writes the
 * resulting text, LED, button and state visuals into the page's controls. It reads the
 * sensor-enable settings at addresses 360–363 first and stores them in bUseDefrost, bUseOA, bUseEA
 * and bUseMA; later sections use these flags to decide whether to read and show the defrost,
 * outdoor, exhaust and mixed readings. The current readings collected along the way go to
 * UpdateRealtimeGraph after the settings sections. The only fields it assigns are those four flags
 * plus bHaronStop and bRemoteStop.
 */
using System;
using System.Windows.Controls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2License_DDC470_V103.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2License_DDC470_V103 : BaseDetailView
    {

        /// <summary>
        /// Entry point for one frame of controller data; it overrides BaseDetailView.UpdateUI. The
        /// steps depend on running top to bottom. The sensor-use flags gate the optional readings,
        /// the monitoring "-" overrides must come after the monitoring temperatures, and the graph
        /// update needs every current reading already computed. A control that a branch skips keeps
        /// whatever text it had from the previous call.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null buffer returns at once and leaves every control as it was, with no
            // placeholder text written.
            if (data == null) return;
            // An empty buffer is handled like null, so a zero-length frame makes no UI change at
            // all.
            if (data.Length == 0) return;

            byte[] bData = new byte[2];

            // Signed 16-bit holder for values that can go below zero, such as temperatures,
            // corrections and the -201 and -1 alarm markers checked further down.
            Int16 sVal;
            // Unsigned holder for settings, counts, percentages and enumerated codes. It is reused
            // for every such read, so each block assigns it just before testing it.
            UInt16 usVal;

            // Shared scratch string that several blocks fill before handing it to UpdateTextBlock.
            string sStr;

            double dCurrTemp = 0.0, dCurrHumi = 0.0, dCurrCO2 = 0.0;
            // These outdoor, exhaust and mixed readings, and the defrost reading below, start at
            // 0.0. They are overwritten only inside their sensor's enabled branch, so a disabled
            // sensor reaches UpdateRealtimeGraph as 0.0.
            double dCurrOutTemp = 0.0, dCurrOutHumi = 0.0;
            double dCurrExhaustTemp = 0.0, dCurrExhaustHumi = 0.0;
            double dCurrMixedTemp = 0.0, dCurrMixedHumi = 0.0;
            double dCurrDefrostTemp = 0.0;
            string remainTimeToDefrost = string.Empty;
            string strDefrostAirBlowingDelay = string.Empty;
            string strfanPropSetupRunMinM = string.Empty;
            string myString2 = string.Empty;
            string strLampCycle = string.Empty;
            string strLampOnTime = string.Empty;

            bool[] _bStartSwitch = new bool[4];
            int _iStartSwitch = 0;

            // Address 360 holds the defrost sensor enable, and any non-zero value counts as used.
            // The result is kept in the bUseDefrost field. That field gates the defrost
            // temperature read further down and is passed to ShowTHCurrentInCurValuesPanel with
            // the rdeDefrostTemper element.
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 360);
            bUseDefrost = usVal > 0;
            if (bUseDefrost)
                UpdateTextBlock(txtSetupAI4Sensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupAI4Sensor, Res2Str("unused"));

            ShowTHCurrentInCurValuesPanel(rdeDefrostTemper, bUseDefrost);

            // Same pattern for the outdoor-air sensor at address 361: a non-zero value sets
            // bUseOA, which later decides whether addresses 229 and 230 are read and shown.
            // Example: a value of 1 shows "used" and lets the outdoor block run.
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
            bUseOA = usVal > 0;
            if (bUseOA)
                UpdateTextBlock(txtSetupOutdoorSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutdoorSensor, Res2Str("unused"));

            ShowTHCurrentInCurValuesPanel(rdefOA, bUseOA);

            // Exhaust sensor enable at address 362 sets bUseEA. The exhaust temperature and
            // humidity at 231 and 232 are read only while it is true.
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
            bUseEA = usVal > 0;
            if (bUseEA)
                UpdateTextBlock(txtSetupExhaustSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupExhaustSensor, Res2Str("unused"));

            ShowTHCurrentInCurValuesPanel(rdefEA, bUseEA);

            // Mixed-air sensor enable at address 363 sets bUseMA, which gates the mixed readings
            // at 233 and 234. All four flags must be assigned before the reading sections that
            // test them.
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
            bUseMA = usVal > 0;
            if (bUseMA)
                UpdateTextBlock(txtSetupMixSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupMixSensor, Res2Str("unused"));

            ShowTHCurrentInCurValuesPanel(rdefMA, bUseMA);

            #region 206H~20CH : 출력 상태

            // Output states are packed as bit flags. mGetConverterAddressPos turns address 207
            // into a buffer index, and the byte at index + 1 carries eight outputs, one per mask
            // from 0x01 to 0x80. SetLEDForSystem receives that byte, the mask and the image to
            // drive.
            _iStartSwitch = Util.CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x01, imgOutputSupplyFan);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x02, imgOutputReturnFan);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x04, imgOutputSol1);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x08, imgOutputComp1);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x10, imgOutputSol2);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x20, imgOutputComp2);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x40, imgOutputSol3);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x80, imgOutputComp3);


            // Address 208 packs the next eight outputs in its index + 1 byte, using the same mask
            // order from the lamp at 0x01 to HH1 at 0x80.
            _iStartSwitch = Util.CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x01, imgOutputLamp);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x02, imgOutputDefrost);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x04, imgOutputRH1);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x08, imgOutputRH2);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x10, imgOutputRH3);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x20, imgOutputRH4);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x40, imgOutputCO2Fan);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x80, imgOutputHH1);

            // For address 209 only the four low masks, 0x01 through 0x08, of the index + 1 byte
            // are read here.
            _iStartSwitch = Util.CalAddress.mGetConverterAddressPos(209);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x01, imgOutputHH2);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x02, imgOutputWaterLeak);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x04, imgOutputWaterSupply);
            SetLEDForSystem(data[_iStartSwitch + 1], 0x08, imgOutputAlarm);

            #endregion

            #region 270H~275H: 운전상태

            // Comp정지사유
            _iStartSwitch = Util.CalAddress.mGetConverterAddressPos(312);
            // Compressor stop reason. This block runs only when the index + 1 byte for address 312
            // is non-zero; address 312 is read again below as the halon alarm delay. It compares
            // bit 0x04 of the index + 1 byte for address 211 with bit 0x04 of the index + 0 byte
            // for address 300, which is the bit that later feeds txtCPHalon. bHaronStop is true
            // when the two bits agree (both set or both clear) and false when they differ.
            if (data[_iStartSwitch + 1] != 0x00)
            {
                _iStartSwitch = Util.CalAddress.mGetConverterAddressPos(211);
                bool a = ((data[_iStartSwitch + 1] & 0x04) > 0) ? true : false;
                _iStartSwitch = Util.CalAddress.mGetConverterAddressPos(300);
                bool b = ((data[_iStartSwitch + 0] & 0x04) > 0) ? true : false;
                if (a == b)
                    bHaronStop = true;
                else
                    bHaronStop = false;
            }
            else
            {
                // When the gate byte is zero the flag is cleared explicitly, so a stop state from
                // an earlier frame does not carry over.
                bHaronStop = false;
            }

            // 원격 ON/OFF
            _iStartSwitch = Util.CalAddress.mGetConverterAddressPos(313);
            // Remote ON/OFF works the same way, with address 313 as the gate and mask 0x08. The
            // bit from address 211's index + 1 byte is compared with the bit from address 300's
            // index + 0 byte, which is the bit txtCPRemote shows later. Matching bits set
            // bRemoteStop.
            if (data[_iStartSwitch + 1] != 0x00)
            {
                _iStartSwitch = Util.CalAddress.mGetConverterAddressPos(211);
                bool a = ((data[_iStartSwitch+1] & 0x08) > 0) ? true : false;

                _iStartSwitch = Util.CalAddress.mGetConverterAddressPos(300);
                bool b = ((data[_iStartSwitch + 0] & 0x08) > 0) ? true : false;
                if (a == b)
                    bRemoteStop = true;
                else
                    bRemoteStop = false;
            }
            else
            {
                // Cleared whenever the gate byte is zero, mirroring the halon case.
                bRemoteStop = false;
            }



            #endregion

            #region 각 상태에 대한 표시

            // send temperature
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            // Temperature arrives as a signed value in tenths of a degree. Example: raw 235 gives
            // 23.5 and the text "23.5℃"; raw -52 gives "-5.2℃". The scaled value is kept in
            // dCurrTemp for the graph at the end.
            dCurrTemp = (double)sVal * 0.1;
            sStr = string.Format("{0:F1}℃", dCurrTemp);
            UpdateTextBlock(curTemper, sStr);

            // Humidity
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            // Humidity uses the same tenths scaling, so raw 456 becomes "45.6%". The value is
            // stored in dCurrHumi for the graph.
            dCurrHumi = (double)sVal * 0.1;
            sStr = string.Format("{0:F1}%", dCurrHumi);
            UpdateTextBlock(curHumid, sStr);

            // The four analog output levels at 215–218 are shown unscaled as whole percentages, so
            // 75 becomes "75%".
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            UpdateTextBlock(txtAO1, string.Format("{0}%", usVal));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(txtAO2, string.Format("{0}%", usVal));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtAO3, string.Format("{0}%", usVal));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(txtAO4, string.Format("{0}%", usVal));

            // Monitoring temperatures 1–3 at 220–222 are scaled by 0.1 and written here
            // unconditionally. The monitoring-sensor settings at 357–359 later overwrite these
            // texts with "-" when a sensor is unused.
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            sStr = string.Format("{0:F1}℃", sVal*0.1);
            UpdateTextBlock(txtMonitoring1, sStr);

            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            sStr = string.Format("{0:F1}℃", sVal * 0.1);
            UpdateTextBlock(txtMonitoring2, sStr);

            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            sStr = string.Format("{0:F1}℃", sVal * 0.1);
            UpdateTextBlock(txtMonitoring3, sStr);

            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            // CO2 is used unscaled in ppm, so raw 850 shows "850ppm". The value is kept in
            // dCurrCO2 for the graph.
            dCurrCO2 = (double)sVal ;
            sStr = string.Format("{0}ppm", dCurrCO2);
            UpdateTextBlock(curCO2, sStr);

            // The defrost temperature at 223 is read only when the defrost sensor is enabled.
            // Otherwise curDefrostTemper keeps its previous text and dCurrDefrostTemp stays 0.0.
            if (bUseDefrost)
            {
                sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
                dCurrDefrostTemp = (double)sVal * 0.1;
                UpdateTextBlock(curDefrostTemper, string.Format("{0:F1}℃", dCurrDefrostTemp));
            }

            // The dehumidify step display depends on the dehumidify alternation setting at 274,
            // which the settings section labels cooling_defrost for 1 and heating_defrost for 2.
            // With 1, the cooling step setting at 273 picks the format; with 2, the heating step
            // setting at 275 does. Any other value shows "-".
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 274);
            if (usVal == 1)
            {
                usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
                // Cooling step settings 4 and 5 are the proportional modes in the cooling step
                // mapping below, so they show a percentage read from 238. Settings 1–3 show a step
                // count from 225. Example: 273 = 2 and 225 = 1 shows "1" followed by the step
                // label.
                if (usVal >= 4)
                {
                    usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 238);
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}%", usVal));
                }
                else if (usVal >= 1)
                {
                    usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 225);
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}{1}", usVal, Res2Str("step")));
                }
                else
                {
                    UpdateTextBlock(txtDehumiStep, "-");
                }
            }
            else if (usVal == 2)
            {
                usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
                // On the heating side the proportional threshold is 5, because heating step
                // settings 5 and 6 are its proportional modes. Settings 1–4 show the step count
                // from 225.
                if (usVal >= 5)
                {
                    usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 238);
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}%", usVal));
                }
                else if (usVal >= 1)
                {
                    usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 225);
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}{1}", usVal, Res2Str("step")));
                }
                else
                {
                    UpdateTextBlock(txtDehumiStep, "-");
                }
            }
            else 
            {
                UpdateTextBlock(txtDehumiStep, "-");
            }

            // The cooling step display uses the same thresholds on 273 as the dehumidify case but
            // different sources. A setting of 4 or more shows the percentage from 235, 1–3 show
            // the step count from 226, and 0 shows "-".
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            if (usVal >= 4)
            {
                usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 235);
                UpdateTextBlock(txtCoolingStep, string.Format("{0}%", usVal));
            }
            else if (usVal >= 1)
            {
                usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 226);
                UpdateTextBlock(txtCoolingStep, string.Format("{0}{1}", usVal, Res2Str("step")));
            }
            else
            {
                UpdateTextBlock(txtCoolingStep, "-");
            }

            // Heating step display: a 275 setting of 5 or more shows the percentage at 236, 1–4
            // show the step count at 227, and 0 shows "-".
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
            if (usVal >= 5)
            {
                usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 236);
                UpdateTextBlock(txtHeatingStep, string.Format("{0}%", usVal));
            }
            else if (usVal >= 1)
            {
                usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 227);
                UpdateTextBlock(txtHeatingStep, string.Format("{0}{1}", usVal, Res2Str("step")));
            }
            else
            {
                UpdateTextBlock(txtHeatingStep, "-");
            }

            // The humidify step display switches to a percentage, read from 237, when setting 276
            // is 3 or more. Values 1 and 2 show the step count from 228.
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 276);
            if (usVal >= 3)
            {
                usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 237);
                UpdateTextBlock(txtHumiStep, string.Format("{0}%", usVal));
            }
            else if (usVal >= 1)
            {
                usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 228);
                UpdateTextBlock(txtHumiStep, string.Format("{0}{1}", usVal, Res2Str("step")));
            }
            else
            {
                UpdateTextBlock(txtHumiStep, "-");
            }

            // Outdoor readings at 229 and 230 use the same tenths scaling as the main sensor and
            // are read only while bUseOA is set. As a result, dCurrOutTemp and dCurrOutHumi carry
            // real values to the graph only for an enabled sensor.
            if (bUseOA)
            {
                // 외기 온도
                sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
                // Example: raw -35 becomes -3.5 and shows "-3.5℃".
                dCurrOutTemp = (double)sVal * 0.1;

                usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
                if (usVal == 0)
                    sStr = "-";
                else
                    sStr = string.Format("{0:F1}℃", dCurrOutTemp);

                UpdateTextBlock(curOutdoorTemper, sStr);


                // 외기 습도
                sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
                dCurrOutHumi = (double)sVal * 0.1;

                usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
                if (usVal == 0)
                    sStr = "-";
                else
                    sStr = string.Format("{0:F1}%", dCurrOutHumi);

                UpdateTextBlock(curOutdoorHumi, sStr);
            }
            // Exhaust temperature and humidity at 231 and 232 follow the outdoor pattern, gated by
            // bUseEA and scaled by 0.1.
            if (bUseEA)
            {
                // 배기 온도
                sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
                dCurrExhaustTemp = (double)sVal * 0.1;

                usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
                if (usVal == 0)
                    sStr = "-";
                else
                    sStr = string.Format("{0:F1}℃", dCurrExhaustTemp);

                UpdateTextBlock(curExhaustTemper, sStr);


                // 배기 습도
                sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
                dCurrExhaustHumi = (double)sVal * 0.1;

                usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
                if (usVal == 0)
                    sStr = "-";
                else
                    sStr = string.Format("{0:F1}%", dCurrExhaustHumi);

                UpdateTextBlock(curExhaustHumi, sStr);
            }
            // Mixed-air temperature and humidity at 233 and 234 follow the same pattern, gated by
            // bUseMA.
            if (bUseMA)
            {
                // 혼합 온도
                sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
                dCurrMixedTemp = (double)sVal * 0.1;

                usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
                if (usVal == 0)
                    sStr = "-";
                else
                    sStr = string.Format("{0:F1}℃", dCurrMixedTemp);

                UpdateTextBlock(curMixedTemper, sStr);


                // 혼합습도
                sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
                dCurrMixedHumi = (double)sVal * 0.1;

                usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
                if (usVal == 0)
                    sStr = "-";
                else
                    sStr = string.Format("{0:F1}%", dCurrMixedHumi);

                UpdateTextBlock(curMixedHumi, sStr);
            }

            // 야간모드
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 239);
            // Address 239 drives only the visibility of the night mode image: zero hides it and
            // any other value shows it.
            if (usVal == 0)
                ShowControl(imgNightMode, false);
            else
                ShowControl(imgNightMode, true);

            // 제상 잔여 시간
            if (Util.CalAddress.mGetDataBit(data, 244, 2))
            {
                // mGetDataBit tests bit 2 of address 244 to choose the defrost countdown. When the
                // bit is set, the text uses the remain_time_stop_to_defrost label with minutes at
                // 240 and seconds at 241. Otherwise it uses the remain_time_start_to_defrost label
                // with hours at 242 and minutes at 243. Example: bit clear, 242 = 3 and 243 = 15
                // gives the start label followed by 3 hours and 15 minutes.
                sStr = string.Format("{0} : {1}{2} {3}{4}", 
                    Res2Str("remain_time_stop_to_defrost"), 
                    Util.CalAddress.mGetConverterAddrToUInt16(data, 240),
                    Res2Str("minute"),
                    Util.CalAddress.mGetConverterAddrToUInt16(data, 241),
                    Res2Str("sec"));

            }
            else
            {
                sStr = string.Format("{0} : {1}{2} {3}{4}", 
                    Res2Str("remain_time_start_to_defrost"),
                    Util.CalAddress.mGetConverterAddrToUInt16(data, 242),
                    Res2Str("hours"),
                    Util.CalAddress.mGetConverterAddrToUInt16(data, 243),
                    Res2Str("minute"));
            }
            UpdateTextBlock(txtDefrostTime, sStr);

            // 정전 복구
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 244);
            // The outage recovery seconds at 244 take priority. Only when that value reads zero is
            // the stop delay at 245 shown, and when both are zero the text is cleared. Address 244
            // is the same word whose bit chose the defrost countdown just above.
            if (usVal > 0)
                UpdateTextBlock(txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("outage_recovery"), usVal, Res2Str("sec")));
            else
            {
                usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 245);
                if (usVal > 0)
                    UpdateTextBlock(txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("stop_delay"), usVal, Res2Str("sec")));
                else
                    UpdateTextBlock(txtOutageRecovery, "");
            }

            // The index + 1 byte for address 252 holds the run commands: 0x01 drives the power
            // button image and 0x02 the forced defrost button image.
            _iStartSwitch = Util.CalAddress.mGetConverterAddressPos(252);
            SetImagePowerButton(imgPower, data[_iStartSwitch + 1], 0x01);
            SetImageDefrostButton(imgForcedDefrost, data[_iStartSwitch + 1], 0x02);

            // 냉방/제습/가습/재열
            if ((data[_iStartSwitch + 1] & 0x04) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);


            // Bits 0x04 to 0x20 of the same byte set the cooling, heating, humidify and dehumidify
            // state borders in that order. Each bit is tested separately, so several states can be
            // shown active at once.
            if ((data[_iStartSwitch + 1] & 0x08) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);

            if ((data[_iStartSwitch + 1] & 0x10) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);

            if ((data[_iStartSwitch + 1] & 0x20) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);


            // Warnings at address 253 span both bytes: the index + 1 byte carries the first eight
            // and the index + 0 byte the next eight, sixteen flags in all. Each flag is passed
            // with its mask to SetLEDForWarning.
            _iStartSwitch = Util.CalAddress.mGetConverterAddressPos(253);

            // 경고
            SetLEDForWarning(data[_iStartSwitch + 1], 0x01, imgWarnSupplyFan);
            SetLEDForWarning(data[_iStartSwitch + 1], 0x02, imgWarnReturnFan);
            SetLEDForWarning(data[_iStartSwitch + 1], 0x04, imgWarnCO2Sensor);
            SetLEDForWarning(data[_iStartSwitch + 1], 0x08, imgWarnNeedWater);
            SetLEDForWarning(data[_iStartSwitch + 1], 0x10, imgWarnAI1);
            SetLEDForWarning(data[_iStartSwitch + 1], 0x20, imgWarnAI2);
            SetLEDForWarning(data[_iStartSwitch + 1], 0x40, imgWarnAI3);
            SetLEDForWarning(data[_iStartSwitch + 1], 0x80, imgWarnAI4);

            // The index + 0 byte continues the warning list, from AI5 at 0x01 to humidify at 0x80.
            SetLEDForWarning(data[_iStartSwitch], 0x01, imgWarnAI5);
            SetLEDForWarning(data[_iStartSwitch], 0x02, imgWarnAI6);
            SetLEDForWarning(data[_iStartSwitch], 0x04, imgWarnComp1);
            SetLEDForWarning(data[_iStartSwitch], 0x08, imgWarnComp2);
            SetLEDForWarning(data[_iStartSwitch], 0x10, imgWarnComp3);
            SetLEDForWarning(data[_iStartSwitch], 0x20, imgWarnLamp);
            SetLEDForWarning(data[_iStartSwitch], 0x40, imgWarnHeating);
            SetLEDForWarning(data[_iStartSwitch], 0x80, imgWarnHumidify);

            // Address 254 repeats the two-byte layout. Water and temperature/humidity limit
            // warnings are in the index + 1 byte; pressure, current and outdoor/exhaust/mixed
            // sensor warnings are in the index + 0 byte.
            _iStartSwitch = Util.CalAddress.mGetConverterAddressPos(254);

            SetLEDForWarning(data[_iStartSwitch + 1], 0x01, imgWarnWaterLeak);
            SetLEDForWarning(data[_iStartSwitch + 1], 0x02, imgWarnWaterLevelSensor);
            SetLEDForWarning(data[_iStartSwitch + 1], 0x04, imgWarnDran);
            SetLEDForWarning(data[_iStartSwitch + 1], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[_iStartSwitch + 1], 0x10, imgWarnHighTemper);
            SetLEDForWarning(data[_iStartSwitch + 1], 0x20, imgWarnLowHumi);
            SetLEDForWarning(data[_iStartSwitch + 1], 0x40, imgWarnHighHumi);
            SetLEDForWarning(data[_iStartSwitch + 1], 0x80, imgWarnWaterSupply);

            SetLEDForWarning(data[_iStartSwitch], 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(data[_iStartSwitch], 0x02, imgWarnOverCurent);
            SetLEDForWarning(data[_iStartSwitch], 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[_iStartSwitch], 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[_iStartSwitch], 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[_iStartSwitch], 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[_iStartSwitch], 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[_iStartSwitch], 0x80, imgWarnMixedHumiSensor);

            #endregion

            #region 각 설정 값 표시

            // 정전 복구
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 256);
            // The time settings from 256 to 261 share one rule: zero shows "unused" and any other
            // value is seconds. Example: 30 shows "30" followed by the seconds label.
            if (usVal == 0)
                UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 정지 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 257);
            if(usVal == 0)
                UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 냉방 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 258);
            if(usVal == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 난방 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 259);
            if (usVal == 0)
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 가습 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 260);
            if (usVal == 0)
                UpdateTextBlock(txtSetupHumidDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHumidDelay, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 펌프다운
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 261);
            if(usVal == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else 
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 온도 높음 알람
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            // The high and low temperature alarms show "unused" for -201. Any other value is
            // tenths of a degree, so 305 shows "30.5℃".
            if(sVal == -201)
                UpdateTextBlock(txtSetupHighTempAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighTempAlarm, string.Format("{0:F1}℃", sVal*0.1));

            // 온도 낮음 알람
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            if(sVal == -201)
                UpdateTextBlock(txtSetupLowTempAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTempAlarm, string.Format("{0:F1}℃", sVal*0.1));

            // 습도 높음 알람
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            // The humidity alarms use -1 as their "unused" value instead; other values are tenths
            // of a percent.
            if(sVal == -1)
                UpdateTextBlock(txtSetupHighHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighHumidAlarm, string.Format("{0:F1}%", sVal*0.1));

            // 습도 낮음 알람
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 265);
            if(sVal == -1)
                UpdateTextBlock(txtSetuplowHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetuplowHumidAlarm, string.Format("{0:F1}%", sVal*0.1));

            // 제습정지온도
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
            // Dehumidify stop temperature: zero shows "unused", and other values are tenths of a
            // degree.
            if(sVal == 0)
                UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", sVal*0.1));

            // 온도 설정
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            // The temperature and humidity setpoints are always shown, read as signed values and
            // scaled by 0.1.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", sVal * 0.1));

            // 습도 설정
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 268);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", sVal * 0.1));

            // 냉방계수
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 269);
            // The four deviation settings at 269–272 are read unsigned and scaled by 0.1, so 15
            // shows "1.5℃".
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", usVal*0.1));

            // 난방계수
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 270);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", usVal*0.1));

            // 가습계수
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 271);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", usVal*0.1));

            // 제습계수
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", usVal*0.1));

            // 냉방단수
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            // Cooling step setting codes are 5 = inverse proportional, 4 = direct proportional,
            // 1–3 = step count and 0 = unused. The threshold of 4 in the cooling and dehumidify
            // step displays above follows this numbering.
            if (usVal == 5)
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("inverse_prop"));
            else if (usVal == 4) 
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("direct_prop"));
            else if(usVal >= 1)
                UpdateTextBlock(txtSetupCoolingStep, string.Format("{0}{1}", usVal, Res2Str("step")));
            else
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("unused"));

            // 제습교대
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 274);
            // Dehumidify alternation: 2 and 1 select the heating_defrost and cooling_defrost
            // labels, and anything else shows "unused". The dehumidify step display above branches
            // on the same two values.
            if (usVal == 2)
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("heating_defrost"));
            else if(usVal == 1)
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("cooling_defrost"));
            else
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("unused"));

            // 가열단수
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
            // Heating step codes are shifted up by one compared with cooling: 6 = inverse
            // proportional, 5 = direct proportional and 1–4 = step count.
            if (usVal == 6)
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("inverse_prop"));
            else if(usVal == 5)
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("direct_prop"));
            else if (usVal >= 1)
                UpdateTextBlock(txtSetupHeatingStep, string.Format("{0}{1}", usVal, Res2Str("step")));
            else
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));

            // 가습단수
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 276);
            // Humidify step shows a step count only for 1 or 2. Any other value, including 0 and
            // the 3-or-more range the step display treats as a percentage, shows the literal
            // "unKnown".
            if (usVal == 1)
                UpdateTextBlock(txtSetupHumidStep, string.Format("{0}{1}", usVal, Res2Str("step")));
            else if(usVal == 2)
                UpdateTextBlock(txtSetupHumidStep, string.Format("{0}{1}", usVal, Res2Str("step")));
            else
                UpdateTextBlock(txtSetupHumidStep, "unKnown");

            // 냉방 제습
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 277);
            // Cooling dehumidify shows "used" only for exactly 1.
            if (usVal == 1)
                UpdateTextBlock(txtSetupCoolingHumid, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupCoolingHumid, Res2Str("unused"));

            #endregion

            #region 접점 응답 상태 표시

            // Contact responses are at address 300. The index + 1 byte holds eight contacts, and
            // the index + 0 byte holds six more in its masks 0x01 to 0x20. The halon (0x04) and
            // remote (0x08) bits of the index + 0 byte are the same bits compared when bHaronStop
            // and bRemoteStop are set.
            _iStartSwitch = Util.CalAddress.mGetConverterAddressPos(300);
            SetContactPoint(data, _iStartSwitch + 1, 0x01, txtCPSF);
            SetContactPoint(data, _iStartSwitch + 1, 0x02, txtCPRF);
            SetContactPoint(data, _iStartSwitch + 1, 0x04, txtCPComp1);
            SetContactPoint(data, _iStartSwitch + 1, 0x08, txtCPComp2);
            SetContactPoint(data, _iStartSwitch + 1, 0x10, txtCPComp3);
            SetContactPoint(data, _iStartSwitch + 1, 0x20, txtCPLamp);
            SetContactPoint(data, _iStartSwitch + 1, 0x40, txtCPRH);
            SetContactPoint(data, _iStartSwitch + 1, 0x80, txtCPHH);

            SetContactPoint(data, _iStartSwitch + 0, 0x01, txtCPWaterLeak);
            SetContactPoint(data, _iStartSwitch + 0, 0x02, txtCPDP);
            SetContactPoint(data, _iStartSwitch + 0, 0x04, txtCPHalon);
            SetContactPoint(data, _iStartSwitch + 0, 0x08, txtCPRemote);
            SetContactPoint(data, _iStartSwitch + 0, 0x10, txtCPWaterLevel1);
            SetContactPoint(data, _iStartSwitch + 0, 0x20, txtCPWaterLevel2);

            #endregion

            #region 각 설정 값 표시2

            // SF 알람 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 302);
            // The alarm delays from 302 to 315 follow the same rule as the earlier delays: zero
            // shows "unused", otherwise seconds.
            if (usVal == 0)
                UpdateTextBlock(txtSetupSFAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupSFAlarm, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // RF 알람 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 303);
            if (usVal == 0)
                UpdateTextBlock(txtSetupRFAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRFAlarm, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // Comp 알람 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            // The three compressor delays and the lamp delay at 304–307 are read with
            // mGetConverterAddrToUInt16 rather than the IgnoreHighBit reader used by the
            // neighbouring delays; the display rule is otherwise the same.
            if (usVal == 0)
                UpdateTextBlock(txtSetupCompAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompAlarm, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // Comp2 알람 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (usVal == 0)
                UpdateTextBlock(txtSetupComp2Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupComp2Alarm, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // Comp3 알람 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 306);
            if (usVal == 0)
                UpdateTextBlock(txtSetupComp3Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupComp3Alarm, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 램프 알람 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
            if (usVal == 0)
                UpdateTextBlock(txtSetupLampAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLampAlarm, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 가열 알람 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 308);
            if (usVal == 0)
                UpdateTextBlock(txtSetupHeatingAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingAlarm, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 가습 알람 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 309);
            if (usVal == 0)
                UpdateTextBlock(txtSetupHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHumidAlarm, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 누수 알람 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 310);
            if (usVal == 0)
                UpdateTextBlock(txtSetupLeakAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLeakAlarm, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // DP 알람 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 311);
            if (usVal == 0)
                UpdateTextBlock(txtSetupDPAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDPAlarm, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 할론 알람 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 312);
            // Address 312 is also the gate for the compressor stop reason evaluated near the top.
            if (usVal == 0)
                UpdateTextBlock(txtSetupHalonAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHalonAlarm, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 원격 알람 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 313);
            // Address 313 likewise gates the remote stop evaluation near the top.
            if (usVal == 0)
                UpdateTextBlock(txtSetupRemoteAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRemoteAlarm, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 수위1 알람 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 314);
            if (usVal == 0)
                UpdateTextBlock(txtSetupWaterLevel1Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWaterLevel1Alarm, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 수위2 알람 딜레이
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);
            if (usVal == 0)
                UpdateTextBlock(txtSetupWaterLevel2Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWaterLevel2Alarm, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 온도 보정
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            // Temperature and humidity corrections are signed tenths and can show negative
            // offsets, so -12 shows "-1.2℃".
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", sVal * 0.1));

            // 습도 보정
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", sVal*0.1));

            // Comp1 가동 시간
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            // Accumulated run hours, read from 322–324 and 326–332, are unsigned counts shown
            // without scaling and followed by the hours label.
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            // Comp2 가동 시간
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            // Comp3 가동 시간
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            // 가열1 가동 시간
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 326);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            // 가열2 가동 시간
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 327);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            // 가열3 가동 시간
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 328);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            // 가열4 가동 시간
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 329);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            // CO2 Fan 가동 시간
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 330);
            UpdateTextBlock(txtCO2FanAccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            // 가습1 가동 시간
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 331);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            // 가습2 가동 시간
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 332);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            // AO1 출력
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 333);
            // AO output assignment codes 0–13 map to resource labels, except 11, which is written
            // as the fixed text "CO₂REC". Values above 13 show "-". AO2 to AO4 below repeat the
            // same chain, so a new code has to be added to all four.
            if (usVal == 0)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("cooling"));
            else if (usVal == 1)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("heating"));
            else if (usVal == 2)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("humidify"));
            else if (usVal == 3)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("temper"));
            else if (usVal == 4)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("humi"));
            else if (usVal == 5)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("oa_damper"));
            else if (usVal == 6)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("ea_damper"));
            else if (usVal == 7)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("ra_damper"));
            else if (usVal == 8)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("sa_damper"));
            else if (usVal == 9)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_direct_prop"));
            else if (usVal == 10)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_inverse_prop"));
            else if (usVal == 11)
                UpdateTextBlock(txtSetupAO1Output, "CO₂REC");
            else if (usVal == 12)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_damper"));
            else if (usVal == 13)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO1Output, "-");

            // AO2 출력
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 334);
            // Same code table as AO1, read from address 334.
            if (usVal == 0)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("cooling"));
            else if (usVal == 1)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("heating"));
            else if (usVal == 2)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("humidify"));
            else if (usVal == 3)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("temper"));
            else if (usVal == 4)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("humi"));
            else if (usVal == 5)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("oa_damper"));
            else if (usVal == 6)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("ea_damper"));
            else if (usVal == 7)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("ra_damper"));
            else if (usVal == 8)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("sa_damper"));
            else if (usVal == 9)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_direct_prop"));
            else if (usVal == 10)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_inverse_prop"));
            else if (usVal == 11)
                UpdateTextBlock(txtSetupAO2Output, "CO₂REC");
            else if (usVal == 12)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_damper"));
            else if (usVal == 13)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO2Output, "-");

            // AO3 출력
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 335);
            // Same code table for AO3, read from address 335.
            if (usVal == 0)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("cooling"));
            else if (usVal == 1)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("heating"));
            else if (usVal == 2)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("humidify"));
            else if (usVal == 3)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("temper"));
            else if (usVal == 4)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("humi"));
            else if (usVal == 5)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("oa_damper"));
            else if (usVal == 6)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("ea_damper"));
            else if (usVal == 7)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("ra_damper"));
            else if (usVal == 8)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("sa_damper"));
            else if (usVal == 9)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_direct_prop"));
            else if (usVal == 10)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_inverse_prop"));
            else if (usVal == 11)
                UpdateTextBlock(txtSetupAO3Output, "CO₂REC");
            else if (usVal == 12)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_damper"));
            else if (usVal == 13)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO3Output, "-");


            // AO4 출력
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 336);
            // Same code table for AO4, read from address 336.
            if (usVal == 0)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("cooling"));
            else if (usVal == 1)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("heating"));
            else if (usVal == 2)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("humidify"));
            else if (usVal == 3)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("temper"));
            else if (usVal == 4)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("humi"));
            else if (usVal == 5)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("oa_damper"));
            else if (usVal == 6)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("ea_damper"));
            else if (usVal == 7)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("ra_damper"));
            else if (usVal == 8)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("sa_damper"));
            else if (usVal == 9)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_direct_prop"));
            else if (usVal == 10)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_inverse_prop"));
            else if (usVal == 11)
                UpdateTextBlock(txtSetupAO4Output, "CO₂REC");
            else if (usVal == 12)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_damper"));
            else if (usVal == 13)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO4Output, "-");

            // AO1 보정치
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 337);
            // AO corrections at 337–340 are signed whole percentages with no scaling, so -5 shows
            // "-5%".
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%",sVal));

            // AO2 보정치
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 338);
            UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", sVal));

            // AO3 보정치
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 339);
            UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", sVal));

            // AO4 보정치
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 340);
            UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", sVal));

            // 기록온도 하한 리드
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 341);
            // The recording range limits at 341–344 are signed tenths, for both temperature and
            // humidity.
            UpdateTextBlock(txtSetupRecordTempLowerLimit, string.Format("{0:F1}℃", sVal*0.1));

            // 기록온도 상한 리드
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 342);
            UpdateTextBlock(txtSetupRecordTempUpperLimit, string.Format("{0:F1}℃", sVal*0.1));

            // 기록습도 하한 리드
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, string.Format("{0:F1}%", sVal*0.1));

            // 기록습도 상한 리드
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 344);
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, string.Format("{0:F1}%", sVal*0.1));

            // 온습도 운전
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 345);
            // Temperature/humidity operation mode: 0 and 1 select the wl and dehumi labels. The
            // same text is written to both txtVariable and txtSetupDO18Output.
            if (usVal == 0)
                sStr = Res2Str("wl");
            else if (usVal == 1)
                sStr = Res2Str("dehumi");
            UpdateTextBlock(txtVariable, sStr);
            UpdateTextBlock(txtSetupDO18Output, sStr);



            // 냉방교대
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 347);
            // The cooling, heating and humidify alternation settings at 347–349 share one mapping:
            // 0 = sequential switching, 1 = integral shift, anything else "-".
            if (usVal == 0)
                UpdateTextBlock(txtSetupCoolingAlternation, Res2Str("sequencial_switching"));
            else if (usVal == 1)
                UpdateTextBlock(txtSetupCoolingAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupCoolingAlternation, "-");

            // 가열교대
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 348);
            if (usVal == 0)
                UpdateTextBlock(txtSetupHeatingAlternation, Res2Str("sequencial_switching"));
            else if (usVal == 1)
                UpdateTextBlock(txtSetupHeatingAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupHeatingAlternation, "-");

            // 가습교대
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 349);
            if (usVal == 0)
                UpdateTextBlock(txtSetupHumidAlternation, Res2Str("sequencial_switching"));
            else if (usVal == 1)
                UpdateTextBlock(txtSetupHumidAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupHumidAlternation, "-");

            // OA DAMPER 개도율
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 353);
            // The damper openings at 353–356 are shown as whole percentages.
            UpdateTextBlock(txtSetupOADamper, string.Format("{0}%",usVal));

            // RA DAMPER 개도율
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 354);
            UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", usVal));

            // EA DAMPER 개도율
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
            UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", usVal));

            // SA DAMPER 개도율
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
            UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", usVal));

            // 감시온도1
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 357);
            // A non-zero monitoring sensor setting shows "used". Zero shows "unused" and also
            // replaces the temperature written to txtMonitoring1 earlier with "-"; that override
            // works only because this block runs after the reading.
            if(usVal > 0)
                UpdateTextBlock(txtSetupMonitoring1Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring1Sensor, Res2Str("unused"));
                UpdateTextBlock(txtMonitoring1, "-");
            }
                

            // 감시온도2
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 358);
            // Same rule for monitoring sensor 2 and txtMonitoring2.
            if (usVal > 0)
                UpdateTextBlock(txtSetupMonitoring2Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring2Sensor, Res2Str("unused"));
                UpdateTextBlock(txtMonitoring2, "-");
            }

            // 감시온도3
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 359);
            // Same rule for monitoring sensor 3 and txtMonitoring3.
            if (usVal > 0)
                UpdateTextBlock(txtSetupMonitoring3Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring3Sensor, Res2Str("unused"));
                UpdateTextBlock(txtMonitoring3, "-");
            }

            // 외기온도 보
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            // Corrections for the outdoor, exhaust and mixed sensors at 364–369 are signed tenths.
            // They are shown whether or not the matching sensor is enabled.
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", sVal*0.1));

            // 외기습도 보
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", sVal*0.1));

            // 배기온도 보
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", sVal * 0.1));

            // 배기습도 보
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", sVal * 0.1));

            // 혼합온도 보
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", sVal * 0.1));

            // 혼합습도 보
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", sVal * 0.1));

            // CO2 응답
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 373);
            // The CO2 setpoint and deviation at 373 and 374 are unsigned ppm. The correction at
            // 375 is signed, so a negative offset displays with a minus sign.
            UpdateTextBlock(txtSetupCO2, string.Format("{0}ppm", usVal));

            // CO2 편차
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 374);
            UpdateTextBlock(txtSetupCO2Deviation, string.Format("{0}ppm", usVal));

            // CO2 보정
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            UpdateTextBlock(txtSetupCO2Correction, string.Format("{0}ppm", sVal));

            // CO2 기록 LowerLimit
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 379);
            // The CO2 recording limits at 379 and 380 are unsigned ppm values.
            UpdateTextBlock(txtAIRangeSetupCO2LowerLimit, string.Format("{0}ppm", usVal));

            // CO2 기록 UpperLimit
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 380);
            UpdateTextBlock(txtAIRangeSetupCO2UpperLimit, string.Format("{0}ppm", usVal));

            // Monitoring1 보정
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 381);
            // The monitoring corrections at 381–383 are signed tenths of a degree.
            UpdateTextBlock(txtSetupMonitoring1Correction, string.Format("{0:F1}℃", sVal * 0.1));

            // Monitoring2 보정
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 382);
            UpdateTextBlock(txtSetupMonitoring2Correction, string.Format("{0:F1}℃", sVal * 0.1));

            // Monitoring3 보정
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 383);
            UpdateTextBlock(txtSetupMonitoring3Correction, string.Format("{0:F1}℃", sVal * 0.1));

            // 제상온도 보정
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 384);
            // The defrost temperature correction at 384 is a signed value scaled by 0.1.
            UpdateTextBlock(txtSetupDefrostTemperCorrection, string.Format("{0}℃", sVal * 0.1));

            // 제상 시행 주기
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 385);
            // Defrost cycle at 385: zero shows "unused", otherwise the value is hours.
            if(usVal == 0)
                UpdateTextBlock(txtDefrostSetupCycle, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupCycle, string.Format("{0}{1}", usVal, Res2Str("hours")));

            // 제상 수행 시간
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 386);
            // The defrost duration at 386 is always shown in minutes, even when the cycle above is
            // unused.
            UpdateTextBlock(txtDefrostSetupTime, string.Format("{0}{1}", usVal, Res2Str("minute")));

            // 야간제어 사용여부
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 388);
            // Night control shows "used" only for exactly 1; every other value shows "unused".
            UpdateTextBlock(txtNightSetupUse, (usVal == 1) ? Res2Str("used") : Res2Str("unused"));

            // 야간제어 온도
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 389);
            // Night temperature is signed tenths. Night humidity at 390 is read unsigned and also
            // scaled by 0.1.
            UpdateTextBlock(txtNightSetupTemper, string.Format("{0:F1}℃", sVal * 0.1));

            // 야간제어 습도
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 390);
            UpdateTextBlock(txtNightSetupHumid, string.Format("{0:F1}%", usVal * 0.1));

            // 야간제어 시작시간
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 391);
            // Night start and stop at 391 and 392 are whole numbers followed by the hour2 label.
            UpdateTextBlock(txtNightSetupStartTime, string.Format("{0}{1}", usVal, Res2Str("hour2")));

            // 야간제어 종료시간
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 392);
            UpdateTextBlock(txtNightSetupStopTime, string.Format("{0}{1}", usVal, Res2Str("hour2")));

            // 송풍OP모드 설정
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 394);
            // Air-blow mode: zero is manual and any other value is automatic.
            UpdateTextBlock(txtSetupAirBlowOPMode, (usVal == 0) ? Res2Str("manual") : Res2Str("auto"));

            // 동작설정모드
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 395);
            // Defrost action mode: 0 = fan, 1 = heater, 2 = fan plus heater. Other values show the
            // fixed text "unknown".
            if(usVal == 0)
                sStr = Res2Str("fan");
            else if(usVal == 1)
                sStr = Res2Str("heater");
            else if(usVal == 2)
                sStr = Res2Str("fan_heater");
            else
                sStr = "unknown";
            UpdateTextBlock(txtDefrostSetupMode, sStr);

            // 제상 송풍지연
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 396);
            if(usVal == 0)
                UpdateTextBlock(txtDefrostSetupAirBlowDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupAirBlowDelay, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // Fan 비례제어 모드설정
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 398);
            // Fan proportional mode: 0 = cooling, 1 = heating, 2 = constant temperature, otherwise
            // "-".
            if(usVal == 0)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("cooling_mode"));
            else if(usVal == 1)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("heating_mode"));
            else if(usVal == 2)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("constant_temp_mode"));
            else
                UpdateTextBlock(txtFanPropSetupMode, "-");

            // Fan 최소 가동률(주간)
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 399);
            // The day-time fan minimum and maximum at 399 and 400 are whole percentages.
            UpdateTextBlock(txtFanPropSetupRunMin, string.Format("{0}%", usVal));

            // Fan 최대 가동률(주간)
            usVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 400);
            UpdateTextBlock(txtFanPropSetupRunMax, string.Format("{0}%", usVal));

            // 제상 동작설정
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 401);
            // Defrost trigger setting at 401: 0 = unused, 1 = cycle, 2 = compressor run time, 3 =
            // temperature. Other values show "unknown".
            if(usVal == 0)
                sStr = Res2Str("unused");
            else if(usVal == 1)
                sStr = Res2Str("cycle");
            else if(usVal == 2)
                sStr = Res2Str("comp_run_time");
            else if(usVal == 3)
                sStr = Res2Str("temper");
            else
                sStr = "unknown";
            UpdateTextBlock(txtDefrostSetupOperation, sStr);

            // 제상 냉방지연
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 402);
            // The defrost cooling delay at 402 is in seconds and the alarm delay at 403 in
            // minutes; zero shows "unused" for both.
            if(usVal == 0)
                UpdateTextBlock(txtDefrostSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupCoolingDelay, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // 제상 알람지연
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 403);
            if(usVal == 0)
                UpdateTextBlock(txtDefrostSetupAlarmDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupAlarmDelay, string.Format("{0}{1}", usVal, Res2Str("minute")));

            // 램프 점등제어 설정
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 404);
            // Lamp control at 404: 0 = unused, 1 = used, anything else "-".
            if(usVal == 0)
                UpdateTextBlock(txtLampControl, Res2Str("unused"));
            else if(usVal == 1)
                UpdateTextBlock(txtLampControl, Res2Str("used"));
            else
                UpdateTextBlock(txtLampControl, "-");

            // Fan 최소가동률(야간)
            usVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 405);
            // The night fan limits and CO₂ damper limits at 405–409 are read through
            // mGetConverterAddrToLowByte and shown as percentages.
            UpdateTextBlock(txtFanPropSetupRunNightMin, string.Format("{0}%", usVal));

            // Fan 최대가동률(야간)
            usVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 406);
            UpdateTextBlock(txtFanPropSetupRunNightMax, string.Format("{0}%", usVal));

            // 제상온도 설정
            sVal = Util.CalAddress.mGetConverterAddrToInt16(data, 407);
            // The defrost start temperature is signed tenths, so -50 shows "-5.0℃".
            UpdateTextBlock(txtDefrostSetupDefrostStart, string.Format("{0:F1}℃", sVal*0.1));

            // CO₂ Damper 최소 가동률
            usVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 408);
            UpdateTextBlock(txtSetupCO2PropMin, string.Format("{0}%", usVal));

            // CO₂ Damper 최대 가동률
            usVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 409);
            UpdateTextBlock(txtSetupCO2PropMax, string.Format("{0}%", usVal));

            // The graph receives the readings gathered above. Disabled optional sensors arrive as
            // 0.0 from their initial values, while temperature, humidity and CO2 come from this
            // frame on every call.
            UpdateRealtimeGraph(dCurrTemp,
                dCurrHumi,
                dCurrCO2,
                dCurrOutTemp,
                dCurrOutHumi,
                dCurrExhaustTemp,
                dCurrExhaustHumi,
                dCurrMixedTemp,
                dCurrMixedHumi,
                dCurrDefrostTemp);

            #region 가습운전설정 상세화면
            usVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 410);
            // Humidifier type codes at 410 are read through mGetConverterAddrToLowByte: 0 =
            // unused, 1 = electrode, 2 = heat type, 3 = direct proportional, 4 = inverse
            // proportional.
            if (usVal == 0)
                sStr = Res2Str("unused");
            else if(usVal == 1)
                sStr = Res2Str("electrode");
            else if(usVal == 2)
                sStr = Res2Str("heat_type");
            else if(usVal == 3)
                sStr = Res2Str("direct_prop");
            else if(usVal == 4)
                sStr = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupHumidifierType, sStr);

            usVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 411);
            // Electrode supply voltage codes at 411 map 0–4 to the fixed strings from "220V" to
            // "480V".
            if (usVal == 0)
                sStr = "220V";
            else if (usVal == 1)
                sStr = "380V";
            else if (usVal == 2)
                sStr = "440V";
            else if (usVal == 3)
                sStr = "460V";
            else if (usVal == 4)
                sStr = "480V";
            UpdateTextBlock(txtSetupElectrodeVolt, sStr);

            usVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 412);
            // Electrode capacity at 412 is shown in kg, and the drain count at 413 is followed by
            // the count label.
            UpdateTextBlock(txtSetupElectrodeCapacity, string.Format("{0}kg", usVal));

            usVal = Util.CalAddress.mGetConverterAddrToLowByte(data, 413);
            UpdateTextBlock(txtSetupElectrodeDranCount, string.Format("{0}{1}", usVal, Res2Str("count")));
            #endregion


            #region 램프 점등 설정
            // The lamp cycle length at 416 and on time at 417 are shown in minutes.
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 416);
            UpdateTextBlock(txtLampCycle, string.Format("{0}{1}", usVal, Res2Str("minute")));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 417);
            UpdateTextBlock(txtLampOn, string.Format("{0}{1}", usVal, Res2Str("minute")));
            #endregion

            #region 램프시간 정보
            // The lamp progress counters at 418 and 419 are minutes, each prefixed by its label
            // and a colon.
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 418);
            UpdateTextBlock(txtLampCycleTime, string.Format("{0}: {1}{2}", Res2Str("lamp_cycle_progress_time"), usVal, Res2Str("minute")));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 419);
            UpdateTextBlock(txtLampOnTime, string.Format("{0}: {1}{2}", Res2Str("lamp_on_progress_time"), usVal, Res2Str("minute")));
            #endregion


            #endregion

        }


    }
}
