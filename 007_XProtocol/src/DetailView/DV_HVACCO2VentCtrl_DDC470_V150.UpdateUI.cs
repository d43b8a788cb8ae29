/*
 * Turns one raw buffer of device words into the text, LED, image and indicator states of an HVAC
 * and CO2 ventilation detail view, then passes ten live readings on to a realtime graph. Each
 * value is found by its word address through CalAddress. Temperatures and humidities are scaled by
 * 0.1, sentinel values are turned into the "unused" text, and code numbers are mapped to resource
 * strings through Res2Str. Five class fields are assigned along the way: bUseDefrost, bUseOA,
 * bUseEA, bUseMA, bHaronStop and bRemoteStop, so six in all. The four sensor-use flags are set
 * first because the live sensor blocks further down read them to decide whether to show those
 * readings at all.
 */
using System.Windows;
using System.Windows.Controls;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2VentCtrl_DDC470_V150.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V150 : BaseDetailView
    {
        /// <summary>
        /// Runs from top to bottom in one pass with no early exit after the guards. The scratch
        /// variables _2byteSigned, _2byteUnsigned, strContent and base_address are reused for every
        /// field, so each block must assign them before it reads them. The live readings come
        /// first, then the setup pages. The graph update at the end uses only the current* locals,
        /// which are filled along the way.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Only null and zero-length buffers are turned away, and then every control keeps what
            // it showed before. Nothing checks the length beyond that. The reads run up to word
            // 409, and several of them index data directly, so the buffer has to reach at least
            // that far.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] temp_arr = new byte[2];

            short        _2byteSigned   = 0;
            ushort       _2byteUnsigned = 0;
            string       strContent     = string.Empty;

            // All ten graph values start at 0.0. The temperature, humidity and CO2 values are
            // always overwritten below. The outdoor, exhaust, mixed and defrost values are
            // overwritten only when their sensor flag is set, so a sensor that is not used goes to
            // UpdateRealtimeGraph as 0.0.
            double currentTemper = 0.0;
            double currentHumi   = 0.0;
            double currentCO2    = 0.0;

            double currentOutdoorTemper = 0.0;
            double currentOutdoorHumi   = 0.0;
            double currentExhaustTemper = 0.0;
            double currentExhaustHumi   = 0.0;
            double currentMixedTemper   = 0.0;
            double currentMixedHumi     = 0.0;
            double currentDefrostTemper = 0.0;

            bool[] on_off_flag = new bool[4];
            int   base_address = 0;


            // SetupAI 4
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 360);

            // 사용/미사용
            bUseDefrost = (_2byteUnsigned > 0);

            // bUseDefrost is set from word 360, and any nonzero value counts as used, so 1 and 7
            // both give "used". It is a field, so its value lasts beyond this call. It has to be
            // assigned before the defrost-temperature block further down, which decides from it
            // whether to read word 223.
            if (bUseDefrost)
            {
                UpdateTextBlock(txtSetupAI4Sensor, Res2Str("used"));
            }
            else
            {
                UpdateTextBlock(txtSetupAI4Sensor, Res2Str("unused"));
            }

            // Defrost Temper 사용하지 않으면, TH CurrentValue 패널에서 감추기
            ShowTHCurrentInCurValuesPanel(rdeDefrostTemper, bUseDefrost);

            // SetupAI 5
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);

            // 사용/미사용
            bUseOA = (_2byteUnsigned > 0);

            // Word 361 sets the outdoor sensor flag in the same way. The outdoor block below reads
            // this word again for each of its two values and shows "-" when it is zero.
            if (bUseOA)
            {
                UpdateTextBlock(txtSetupOutdoorSensor, Res2Str("used"));
            }
            else
            {
                UpdateTextBlock(txtSetupOutdoorSensor, Res2Str("unused"));
            }

            ShowTHCurrentInCurValuesPanel(rdefOA, bUseOA);

            // SetupAI 6
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
            
            // 사용/미사용
            bUseEA = (_2byteUnsigned > 0);

            // Word 362 is the exhaust sensor setting. Its flag gates the exhaust temperature and
            // humidity reads at words 231 and 232 further down, and it also hides or shows the
            // exhaust row of the current-values panel.
            if (bUseEA)
            {
                UpdateTextBlock(txtSetupExhaustSensor, Res2Str("used"));
            }
            else
            {
                UpdateTextBlock(txtSetupExhaustSensor, Res2Str("unused"));
            }

            ShowTHCurrentInCurValuesPanel(rdefEA, bUseEA);

            // SetupAI 7
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);

            // 사용/미사용
            bUseMA = (_2byteUnsigned > 0);

            // Word 363 is the mixed-air sensor setting. Its flag gates words 233 and 234 below,
            // and it also sets whether the mixed row is shown in the current-values panel.
            if (bUseMA)
            {
                UpdateTextBlock(txtSetupMixSensor, Res2Str("used"));
            }
            else
            {
                UpdateTextBlock(txtSetupMixSensor, Res2Str("unused"));
            }

            ShowTHCurrentInCurValuesPanel(rdefMA, bUseMA);

            //
            // Output LED ON/OFF Flag
            //
            base_address = CalAddress.mGetConverterAddressPos(207);

            // mGetConverterAddressPos turns word 207 into a byte position. Only the byte after
            // that position is tested here. The masks 1 through 128 walk its eight bits, and each
            // bit drives one output LED. For example, the value 0x05 lights the supply fan and
            // Sol1 and leaves the others off.
            SetLEDForSystem(data[base_address + 1], 1, imgOutputSupplyFan );
            SetLEDForSystem(data[base_address + 1], 2, imgOutputReturnFan );
            SetLEDForSystem(data[base_address + 1], 4, imgOutputSol1      );
            SetLEDForSystem(data[base_address + 1], 8, imgOutputComp1     );
            SetLEDForSystem(data[base_address + 1],16, imgOutputSol2      );
            SetLEDForSystem(data[base_address + 1],32, imgOutputComp2     );
            SetLEDForSystem(data[base_address + 1],64, imgOutputSol3      );
            SetLEDForSystem(data[base_address + 1],128, imgOutputComp3     );

            // Word 208 is read the same way: the byte after its position is tested, and its eight
            // bits drive the lamp, defrost, RH1–RH4, CO2 fan and HH1 output LEDs.
            base_address = CalAddress.mGetConverterAddressPos(208);

            SetLEDForSystem(data[base_address + 1], 1, imgOutputLamp      );
            SetLEDForSystem(data[base_address + 1], 2, imgOutputDefrost   );
            SetLEDForSystem(data[base_address + 1], 4, imgOutputRH1       );
            SetLEDForSystem(data[base_address + 1], 8, imgOutputRH2       );
            SetLEDForSystem(data[base_address + 1],16, imgOutputRH3       );
            SetLEDForSystem(data[base_address + 1],32, imgOutputRH4       );
            SetLEDForSystem(data[base_address + 1],64, imgOutputCO2Fan    );
            SetLEDForSystem(data[base_address + 1],128, imgOutputHH1       );

            // For word 209 only the three lowest bits of the byte after its position are mapped,
            // to HH2, water leak and water supply. The upper five bits drive no control here.
            base_address = CalAddress.mGetConverterAddressPos(209);

            SetLEDForSystem(data[base_address + 1],1, imgOutputHH2       );
            SetLEDForSystem(data[base_address + 1],2, imgOutputWaterLeak );
            SetLEDForSystem(data[base_address + 1],4, imgOutputWaterSupply );

            base_address = CalAddress.mGetConverterAddressPos(314);

            // The halon stop is evaluated only when the byte after word 314's position is nonzero.
            // Word 314 is also shown further down as the halon alarm delay, so a delay of zero
            // forces bHaronStop to false. base_address is reassigned twice inside this block, so
            // the next block has to look up its own position again.
            if (data[base_address + 1] != 0)
            {
                base_address = CalAddress.mGetConverterAddressPos(212); // 통신 

                bool bReset = (data[base_address + 1] & 0x01) > 0;

                base_address = CalAddress.mGetConverterAddressPos(300); // 출력 

                bool bState = (data[base_address] & 0x10) > 0;

                // bHaronStop is true when bit 0x01 of word 212 and bit 0x10 of the byte at word
                // 300's position agree. For example, both set gives true, both clear gives true,
                // and set with clear gives false. Bit 0x10 of that same byte is the one shown
                // below as the halon contact point.
                if (bReset == bState)
                    bHaronStop = true;
                else
                    bHaronStop = false;
            }
            else
            {
                bHaronStop = false;
            }

            base_address = CalAddress.mGetConverterAddressPos(315);

            // This is the remote stop counterpart of the halon block. It is gated by word 315,
            // which is also the remote alarm delay shown further down. It compares bit 0x02 of
            // word 212 with bit 0x20 of word 300, which is the bit shown below as the remote
            // contact point.
            if (data[base_address + 1] != 0)
            {
                base_address = CalAddress.mGetConverterAddressPos(212); // 통신

                bool bReset = ((data[base_address + 1] & 0x02) > 0);

                base_address = CalAddress.mGetConverterAddressPos(300); // 출력 

                bool bState = (data[base_address] & 0x20) > 0;

                if (bReset == bState)
                    bRemoteStop = true;
                else
                    bRemoteStop = false;
            }
            else
            {
                bRemoteStop = false;
            }


            //Temperature
            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 213);
            // The temperature is signed and in tenths. For example, a raw value of 235 gives 23.5
            // and shows "23.5℃", and a raw value of -52 gives "-5.2℃". The unrounded double is
            // kept for the graph.
            currentTemper = _2byteSigned * 0.1;
            strContent = string.Format("{0:F1}℃", currentTemper);
            UpdateTextBlock(curTemper, strContent);


            // Humidity
            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 214);
            // Humidity uses the same signed tenths scaling from word 214. For example, a raw value
            // of 457 shows "45.7%".
            currentHumi = _2byteSigned * 0.1;
            strContent = string.Format("{0:F1}%", currentHumi);
            UpdateTextBlock(curHumid, strContent);

            // AO1
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // The four analog output words 215–218 are shown as whole percents with no scaling.
            // For example, a raw value of 80 shows "80%".
            UpdateTextBlock(txtAO1, string.Format("{0}%", _2byteUnsigned));

            // AO2
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(txtAO2, string.Format("{0}%", _2byteUnsigned));

            // AO3
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtAO3, string.Format("{0}%", _2byteUnsigned));

            // AO4
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(txtAO4, string.Format("{0}%", _2byteUnsigned));

            // CO2
            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 222);
            // CO2 is taken as a signed integer in ppm with no scaling. Formatting a whole-numbered
            // double with "{0}" prints no decimals, so a raw value of 850 shows "850ppm".
            currentCO2 = (double)_2byteSigned;
            strContent = string.Format("{0}ppm", currentCO2);
            UpdateTextBlock(curCO2, strContent);

            // Defrost Temper
            if (bUseDefrost == true)
            {
                // Word 223 is read only when the defrost sensor is in use. Otherwise
                // curDefrostTemper keeps whatever text it had and the graph gets 0.0 for defrost.
                _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 223);
                currentDefrostTemper = _2byteSigned * 0.1;
                UpdateTextBlock(curDefrostTemper, string.Format("{0:F1}℃", currentDefrostTemper));
            }

            // Dehumi Step
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 274);
            // The dehumidify step display depends on word 274, the dehumidify alternation setting
            // shown further down, where 1 means cooling and 2 means heating. With 1, word 273
            // (cooling step setup) chooses the format. With 2, word 275 (heating step setup)
            // chooses it. Any other value shows "-".
            if (_2byteUnsigned == 1)
            {
                _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
                // Cooling setup values of 4 and above are the proportional modes, and then the
                // percent comes from word 238. Values 1–3 are step counts, and then the current
                // step comes from word 225. For example, 273=2 and 225=1 shows "1" followed by the
                // step resource text.
                if (_2byteUnsigned >= 4)
                {
                    _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 238);
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}%", _2byteUnsigned));
                }
                else if (_2byteUnsigned >= 1)
                {
                    _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 225);
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}{1}", _2byteUnsigned, Res2Str("step")));
                }
                else
                {
                    UpdateTextBlock(txtDehumiStep, "-");
                }
            }
            else if (_2byteUnsigned == 2)
            {
                _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
                // On the heating path the proportional threshold is 5, not 4, because the heating
                // setup numbers its proportional modes 5 and 6. For example, 274=2 and 275=6 shows
                // the percent from word 238.
                if (_2byteUnsigned >= 5)
                {
                    _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 238);
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}%", _2byteUnsigned));
                }
                else if (_2byteUnsigned >= 1)
                {
                    _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 225);
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}{1}", _2byteUnsigned, Res2Str("step")));
                }
                else
                {
                    UpdateTextBlock(txtDehumiStep, "-");
                }
            }
            else
            {
                // A word 274 value other than 1 or 2, including zero, means no dehumidify step is
                // shown.
                UpdateTextBlock(txtDehumiStep, "-");
            }

            // Cooling Step
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            // The cooling step uses the same thresholds on word 273 as the dehumidify cooling
            // path. A value of 4 or more shows the percent from word 235, a value of 1–3 shows the
            // step from word 226, and zero shows "-".
            if (_2byteUnsigned >= 4)
            {
                _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 235);
                UpdateTextBlock(txtCoolingStep, string.Format("{0}%", _2byteUnsigned));
            }
            else if (_2byteUnsigned >= 1)
            {
                _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 226);
                UpdateTextBlock(txtCoolingStep, string.Format("{0}{1}", _2byteUnsigned, Res2Str("step")));
            }
            else
            {
                UpdateTextBlock(txtCoolingStep, "-");
            }

            // Heating Step
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
            // The heating step threshold is 5 on word 275. A value of 5 or more shows the percent
            // from word 236, a value of 1–4 shows the step from word 227, and zero shows "-".
            if (_2byteUnsigned >= 5)
            {
                _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 236);
                UpdateTextBlock(txtHeatingStep, string.Format("{0}%", _2byteUnsigned));
            }
            else if (_2byteUnsigned >= 1)
            {
                _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 227);
                UpdateTextBlock(txtHeatingStep, string.Format("{0}{1}", _2byteUnsigned, Res2Str("step")));
            }
            else
            {
                UpdateTextBlock(txtHeatingStep, "-");
            }

            //Humi Step
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 276);
            // The humidify step threshold is 3 on word 276, matching the humidify setup below
            // where 3 and 4 are the proportional modes. A value of 3 or more shows the percent
            // from word 237, and a value of 1–2 shows the step from word 228.
            if (_2byteUnsigned >= 3)
            {
                _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 237);
                UpdateTextBlock(txtHumiStep, string.Format("{0}%", _2byteUnsigned));
            }
            else if (_2byteUnsigned >= 1)
            {
                _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 228);
                UpdateTextBlock(txtHumiStep, string.Format("{0}{1}", _2byteUnsigned, Res2Str("step")));
            }
            else
            {
                UpdateTextBlock(txtHumiStep, "-");
            }



            // Outdoor Temperature
            if (bUseOA)
            {
                // The outdoor temperature and humidity at words 229 and 230 are read only when
                // bUseOA is set. When it is not set, curOutdoorTemper and curOutdoorHumi are not
                // written and keep their previous text.
                _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 229);
                currentOutdoorTemper = _2byteSigned * 0.1;

                _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
                if (_2byteUnsigned == 0)
                    strContent = "-";
                else
                    strContent = string.Format("{0:F1}℃", currentOutdoorTemper);

                UpdateTextBlock(curOutdoorTemper, strContent);

                // Outdoor humidity is signed tenths, so a raw value of 612 shows "61.2%". It goes
                // through the same word 361 check as the temperature above.
                _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 230);
                currentOutdoorHumi = _2byteSigned * 0.1;

                _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
                if (_2byteUnsigned == 0)
                    strContent = "-";
                else
                    strContent = string.Format("{0:F1}%", currentOutdoorHumi);

                UpdateTextBlock(curOutdoorHumi, strContent);

            }

            // Exhaust Temperature
            if (bUseEA)
            {
                // The exhaust pair at words 231 and 232 follows the outdoor pattern, gated by
                // bUseEA and showing "-" when word 362 is zero.
                _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 231);
                currentExhaustTemper = _2byteSigned * 0.1;

                _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
                if (_2byteUnsigned == 0)
                    strContent = "-";
                else
                    strContent = string.Format("{0:F1}℃", currentExhaustTemper);

                UpdateTextBlock(curExhaustTemper, strContent);

                _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 232);
                currentExhaustHumi = _2byteSigned * 0.1;

                _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
                if (_2byteUnsigned == 0)
                    strContent = "-";
                else
                    strContent = string.Format("{0:F1}%", currentExhaustHumi);

                UpdateTextBlock(curExhaustHumi, strContent);

            }

            // Mix Temperature
            if (bUseMA)
            {

                // The mixed-air pair at words 233 and 234 follows the same pattern, gated by
                // bUseMA and checked against word 363.
                _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 233);
                currentMixedTemper = _2byteSigned * 0.1;

                _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
                if (_2byteUnsigned == 0)
                    strContent = "-";
                else
                    strContent = string.Format("{0:F1}℃", currentMixedTemper);

                UpdateTextBlock(curMixedTemper, strContent);

                _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 234);
                currentMixedHumi = _2byteSigned * 0.1;

                _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
                if (_2byteUnsigned == 0)
                    strContent = "-";
                else
                    strContent = string.Format("{0:F1}%", currentMixedHumi);

                UpdateTextBlock(curMixedHumi, strContent);

            }

            // Night Mode
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 239);
            // The night mode icon is visible for any nonzero value in word 239 and hidden when it
            // is zero.
            if (_2byteUnsigned == 0)
                ShowControl(imgNightMode, false);
            else
                ShowControl(imgNightMode, true);

            // bStop is bit 2 of word 244 as returned by mGetDataBit. It chooses which of the two
            // defrost countdowns is built into strContent just below.
            bool bStop = CalAddress.mGetDataBit(data, 244, 2);

            // 디프로스트 시간
            if (bStop)
            {
                // When bStop is set, the countdown is minutes from word 240 and seconds from word
                // 241. For example, 12 and 30 give the stop-to-defrost label, then " : 12", the
                // minute text, " 30" and the second text.
                strContent = string.Format("{0} : {1}{2} {3}{4}",
                                            Res2Str("remain_time_stop_to_defrost"),
                                            CalAddress.mGetConverterAddrToUInt16(data, 240),
                                            Res2Str("minute"),
                                            CalAddress.mGetConverterAddrToUInt16(data, 241),
                                            Res2Str("sec") );
            }
            else
            {
                // When bStop is clear, the countdown is hours from word 242 and minutes from word
                // 243 under the start-to-defrost label. Both words are printed without scaling.
                strContent = string.Format("{0} : {1}{2} {3}{4}",
                                            Res2Str("remain_time_start_to_defrost"),
                                            CalAddress.mGetConverterAddrToUInt16(data, 242),
                                            Res2Str("hours"),
                                            CalAddress.mGetConverterAddrToUInt16(data, 243),
                                            Res2Str("minute") );
            }
                                        
            UpdateTextBlock(txtDefrostTime, strContent);

            // 정전/후에 Setup시간 단축
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 244);
            // The outage recovery seconds in word 244 take priority. Word 245, the stop delay, is
            // shown only when word 244 is zero.
            if (_2byteUnsigned > 0)
                UpdateTextBlock(txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("outage_recovery"), _2byteUnsigned, Res2Str("sec")));
            else
            {
                // When both words are zero the text block is set to an empty string, so an earlier
                // countdown does not stay on screen.
                _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 245);
                if(_2byteUnsigned >0)
                    UpdateTextBlock(txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("stop_delay"), _2byteUnsigned, Res2Str("sec")));
                else
                    UpdateTextBlock(txtOutageRecovery, "");
            }

            //- 전원버튼 눌림 상태 (Bit값)
            base_address = CalAddress.mGetConverterAddressPos(252);
            // base_address now points at word 252 and is used unchanged for the next five tests.
            // The byte after it holds the power button bit (1), the forced defrost bit (2) and the
            // four operating state bits 0x04–0x20.
            SetImagePowerButton(imgPower, data[base_address + 1], 1);

            //- 강제 디프로스트 버튼
            SetImageDefrostButton(imgForcedDefrost, data[base_address + 1], 2);

            // Each state bit calls SetHVACState on both branches, so a bit that clears turns its
            // indicator back off on the next update.
            if ((data[base_address + 1] & 0x04) > 0)    // 냉방
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            if ((data[base_address + 1] & 0x08) > 0)    // 난방
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);

            if ((data[base_address + 1] & 0x10) > 0)    // 가습
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);

            if ((data[base_address + 1] & 0x20) > 0)    // 제습
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);


            // 경고램프
            base_address = CalAddress.mGetConverterAddressPos(253);

            // The warning LEDs of word 253 use both bytes. The byte after the position carries
            // bits 1, 2, 4 and 128, and the byte at the position itself, from the next line on,
            // carries all eight.
            SetLEDForWarning(data[base_address + 1], 1, imgWarnSupplyFan);
            SetLEDForWarning(data[base_address + 1], 2, imgWarnReturnFan);
            SetLEDForWarning(data[base_address + 1], 4, imgWarnCO2Sensor);
            SetLEDForWarning(data[base_address + 1], 128, imgWarnDefrostTemperSensor);
            SetLEDForWarning(data[base_address], 1, imgWarnTemperSensor);
            SetLEDForWarning(data[base_address], 2, imgWarnHumiSensor);
            SetLEDForWarning(data[base_address], 4, imgWarnComp1);
            SetLEDForWarning(data[base_address], 8, imgWarnComp2);
            SetLEDForWarning(data[base_address], 16, imgWarnComp3);
            SetLEDForWarning(data[base_address], 32, imgWarnLamp);
            SetLEDForWarning(data[base_address], 64, imgWarnHeating);
            SetLEDForWarning(data[base_address], 128, imgWarnHumidify);

            // Word 254 maps all eight bits of the byte after its position and six bits of the byte
            // at the position. Bit 2 of the byte at the position drives no LED.
            base_address = CalAddress.mGetConverterAddressPos(254);

            SetLEDForWarning(data[base_address + 1], 1, imgWarnWaterLeak);
            SetLEDForWarning(data[base_address + 1], 2, imgWarnWaterLevelSensor);
            SetLEDForWarning(data[base_address + 1], 4, imgWarnLowWaterLevel);
            SetLEDForWarning(data[base_address + 1], 8, imgWarnLowTemper);
            SetLEDForWarning(data[base_address + 1], 16, imgWarnHighTemper);
            SetLEDForWarning(data[base_address + 1], 32, imgWarnLowHumi);
            SetLEDForWarning(data[base_address + 1], 64, imgWarnHighHumi);
            SetLEDForWarning(data[base_address + 1], 128, imgWarnWaterSupply);
            SetLEDForWarning(data[base_address], 1, imgWarnDifferentailPressure);
            SetLEDForWarning(data[base_address], 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[base_address], 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[base_address], 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[base_address], 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[base_address], 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[base_address], 128, imgWarnMixedHumiSensor);

            // 기타 셋업
            strContent = string.Empty;

            // Words 256–261 are setup timers that share one rule: zero shows the "unused" text,
            // and any other value shows that number of seconds, so 30 shows "30" followed by the
            // second text.
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 256);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 257);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 258);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 259);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 260);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupHumidDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHumidDelay, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 261);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 262);

            // The high and low temperature alarms use -201 as their "unused" value. Any other raw
            // value is shown in tenths, so 350 shows "35.0℃" and -200 shows "-20.0℃".
            if (_2byteSigned == -201)
                UpdateTextBlock(txtSetupHighTempAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighTempAlarm, string.Format("{0:F1}℃", _2byteSigned * 0.1));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 263);

            if (_2byteSigned == -201)
                UpdateTextBlock(txtSetupLowTempAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTempAlarm, string.Format("{0:F1}℃", _2byteSigned * 0.1));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 264);

            // The humidity alarms at words 264 and 265 use -1, not -201, as their "unused" value.
            // For example, 800 shows "80.0%".
            if (_2byteSigned == -1)
                UpdateTextBlock(txtSetupHighHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighHumidAlarm, string.Format("{0:F1}%", _2byteSigned * 0.1));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 265);

            if (_2byteSigned == -1)
                UpdateTextBlock(txtSetuplowHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetuplowHumidAlarm, string.Format("{0:F1}%", _2byteSigned * 0.1));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 266);

            // For the dehumidify stop temperature zero is the "unused" value, so a raw 0 never
            // shows as 0.0℃.
            if (_2byteSigned == 0)
                UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", _2byteSigned * 0.1));

            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 267);
            // The temperature and humidity setpoints at words 267 and 268 have no sentinel. They
            // are always shown as signed tenths.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", _2byteSigned * 0.1));

            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 268);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", _2byteSigned * 0.1));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 269);
            // The four deviations at words 269–272 are read unsigned and then scaled by 0.1. For
            // example, 15 shows "1.5℃" or "1.5%".
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", _2byteUnsigned * 0.1));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 270);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", _2byteUnsigned * 0.1));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 271);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", _2byteUnsigned * 0.1));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", _2byteUnsigned * 0.1));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            // Equality tests run before the >= 1 test, so 5 and 4 get the proportional labels. Any
            // other value above 5 falls into the step branch, so 7 shows "7" followed by the step
            // text. These codes must stay in line with the cooling step thresholds used by the
            // live step displays above.
            if (_2byteUnsigned == 5)
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("inverse_prop"));
            else if (_2byteUnsigned == 4)
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("direct_prop"));
            else if (_2byteUnsigned >= 1)
                UpdateTextBlock(txtSetupCoolingStep, string.Format("{0}{1}", _2byteUnsigned, Res2Str("step")));
            else
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("unused"));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 274);
            // The code in word 274 also picks which setup word the live dehumidify step reads
            // above: 1 shows the cooling-defrost label and 2 the heating-defrost label.
            if (_2byteUnsigned == 2)
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("heating_defrost"));
            else if (_2byteUnsigned == 1)
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("cooling_defrost"));
            else
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("unused"));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
            // Heating numbers its proportional modes 6 (inverse) and 5 (direct), one higher than
            // cooling, so its step counts go up to 4.
            if (_2byteUnsigned == 6)
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("inverse_prop"));
            else if (_2byteUnsigned == 5)
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("direct_prop"));
            else if (_2byteUnsigned >= 1)
                UpdateTextBlock(txtSetupHeatingStep, string.Format("{0}{1}", _2byteUnsigned, Res2Str("step")));
            else
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 276);
            // Humidify uses 4 for inverse and 3 for direct, which leaves step counts 1–2.
            if (_2byteUnsigned == 4)
                UpdateTextBlock(txtSetupHumidStep, Res2Str("inverse_prop"));
            else if (_2byteUnsigned == 3)
                UpdateTextBlock(txtSetupHumidStep, Res2Str("direct_prop"));
            else if (_2byteUnsigned >= 1)
                UpdateTextBlock(txtSetupHumidStep, string.Format("{0}{1}", _2byteUnsigned, Res2Str("step")));
            else
                UpdateTextBlock(txtSetupHumidStep, Res2Str("unused"));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 277);
            // Only a value of exactly 1 counts as used here. Every other nonzero value shows
            // "unused".
            if (_2byteUnsigned == 1)
                UpdateTextBlock(txtSetupCoolingHumid, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupCoolingHumid, Res2Str("unused"));


            // 접점 입력 Setup

            base_address = CalAddress.mGetConverterAddressPos(300);

            // The contact point texts read word 300 through SetContactPoint, which is given the
            // buffer, a byte position and a mask. This is the same word whose bits 0x10 and 0x20
            // were compared in the halon and remote stop checks above.
            SetContactPoint(data, (base_address + 1), 1, txtCPSF);
            SetContactPoint(data, (base_address + 1), 2, txtCPRF);
            SetContactPoint(data, (base_address + 1), 4, txtCPComp1);
            SetContactPoint(data, (base_address + 1), 8, txtCPComp2);
            SetContactPoint(data, (base_address + 1), 16, txtCPComp3);
            SetContactPoint(data, (base_address + 1), 32, txtCPLamp);
            SetContactPoint(data, (base_address + 1), 64, txtCPRH);
            SetContactPoint(data, (base_address + 1), 128, txtCPHH);

            // The byte at word 300's position itself carries water leak (1), differential pressure
            // (2), halon (16) and remote (32). Bits 4 and 8 are not shown.
            SetContactPoint(data, (base_address), 1, txtCPWaterLeak);
            SetContactPoint(data, (base_address), 2, txtCPDP);
            SetContactPoint(data, (base_address), 16, txtCPHalon);
            SetContactPoint(data, (base_address), 32, txtCPRemote);

            // Words 302–315 are alarm delays under one rule: zero shows the "unused" text, and any
            // other value shows seconds. Words 304–307 use mGetConverterAddrToUInt16 instead of
            // the IgnoreHighBit reader that the other delay words use.
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 302);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupSFAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupSFAlarm, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 303);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupRFAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRFAlarm, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 304);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupCompAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompAlarm,  string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 305);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupComp2Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupComp2Alarm, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 306);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupComp3Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupComp3Alarm, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 307);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupLampAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLampAlarm, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 308);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupHeatingAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingAlarm, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 309);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHumidAlarm, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));



            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 310);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupLeakAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLeakAlarm, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 311);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupDPAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDPAlarm, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));


            // Word 314 is the halon alarm delay, and the same word enables the halon stop check
            // near the top when the byte after its position is nonzero.
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 314);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupHalonAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHalonAlarm, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));


            // Word 315 is the remote alarm delay, and it gates the remote stop check near the top
            // in the same way.
            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupRemoteAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRemoteAlarm, string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 322);
            // Accumulated run hours are read from words 322–324 and 326–332. Word 325 is not read.
            // Each is shown raw with the hour text.
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", _2byteUnsigned, Res2Str("hours")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", _2byteUnsigned, Res2Str("hours")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", _2byteUnsigned, Res2Str("hours")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 326);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", _2byteUnsigned, Res2Str("hours")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 327);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", _2byteUnsigned, Res2Str("hours")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 328);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", _2byteUnsigned, Res2Str("hours")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 329);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", _2byteUnsigned, Res2Str("hours")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 330);
            UpdateTextBlock(txtCO2FanAccumTime, string.Format("{0}{1}", _2byteUnsigned, Res2Str("hours")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 331);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", _2byteUnsigned, Res2Str("hours")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 332);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", _2byteUnsigned, Res2Str("hours")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 333);

            // The AO1 function code in word 333 maps 0–13 to fixed labels. Code 11 is a literal
            // string rather than a resource lookup, and any other code shows "-". AO2–AO4 repeat
            // this same table on words 334–336, so a change to the table has to be made in all
            // four places.
            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("cooling"));
            else if (_2byteUnsigned == 1)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("heating"));
            else if (_2byteUnsigned == 2)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("humidify"));
            else if (_2byteUnsigned == 3)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("temper"));
            else if (_2byteUnsigned == 4)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("humi"));
            else if (_2byteUnsigned == 5)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("oa_damper"));
            else if (_2byteUnsigned == 6)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("ea_damper"));
            else if (_2byteUnsigned == 7)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("ra_damper"));
            else if (_2byteUnsigned == 8)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("sa_damper"));
            else if (_2byteUnsigned == 9)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_direct_prop"));
            else if (_2byteUnsigned == 10)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_inverse_prop"));
            else if (_2byteUnsigned == 11)
                UpdateTextBlock(txtSetupAO1Output, "CO₂REC");
            else if (_2byteUnsigned == 12)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_damper"));
            else if (_2byteUnsigned == 13)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO1Output, "-");


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 334);

            // This is the same code table for AO2, read from word 334.
            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("cooling"));
            else if (_2byteUnsigned == 1)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("heating"));
            else if (_2byteUnsigned == 2)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("humidify"));
            else if (_2byteUnsigned == 3)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("temper"));
            else if (_2byteUnsigned == 4)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("humi"));
            else if (_2byteUnsigned == 5)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("oa_damper"));
            else if (_2byteUnsigned == 6)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("ea_damper"));
            else if (_2byteUnsigned == 7)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("ra_damper"));
            else if (_2byteUnsigned == 8)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("sa_damper"));
            else if (_2byteUnsigned == 9)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_direct_prop"));
            else if (_2byteUnsigned == 10)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_inverse_prop"));
            else if (_2byteUnsigned == 11)
                UpdateTextBlock(txtSetupAO2Output, "CO₂REC");
            else if (_2byteUnsigned == 12)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_damper"));
            else if (_2byteUnsigned == 13)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO2Output, "-");


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 335);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("cooling"));
            else if (_2byteUnsigned == 1)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("heating"));
            else if (_2byteUnsigned == 2)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("humidify"));
            else if (_2byteUnsigned == 3)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("temper"));
            else if (_2byteUnsigned == 4)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("humi"));
            else if (_2byteUnsigned == 5)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("oa_damper"));
            else if (_2byteUnsigned == 6)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("ea_damper"));
            else if (_2byteUnsigned == 7)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("ra_damper"));
            else if (_2byteUnsigned == 8)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("sa_damper"));
            else if (_2byteUnsigned == 9)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_direct_prop"));
            else if (_2byteUnsigned == 10)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_inverse_prop"));
            else if (_2byteUnsigned == 11)
                UpdateTextBlock(txtSetupAO3Output, "CO₂REC");
            else if (_2byteUnsigned == 12)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_damper"));
            else if (_2byteUnsigned == 13)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO3Output, "-");


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 336);

            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("cooling"));
            else if (_2byteUnsigned == 1)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("heating"));
            else if (_2byteUnsigned == 2)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("humidify"));
            else if (_2byteUnsigned == 3)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("temper"));
            else if (_2byteUnsigned == 4)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("humi"));
            else if (_2byteUnsigned == 5)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("oa_damper"));
            else if (_2byteUnsigned == 6)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("ea_damper"));
            else if (_2byteUnsigned == 7)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("ra_damper"));
            else if (_2byteUnsigned == 8)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("sa_damper"));
            else if (_2byteUnsigned == 9)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_direct_prop"));
            else if (_2byteUnsigned == 10)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_inverse_prop"));
            else if (_2byteUnsigned == 11)
                UpdateTextBlock(txtSetupAO4Output, "CO₂REC");
            else if (_2byteUnsigned == 12)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_damper"));
            else if (_2byteUnsigned == 13)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO4Output, "-");


            // The AO corrections at words 337–340 are signed whole percents with no scaling, so -5
            // shows "-5%".
            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 337);
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", _2byteSigned));

            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 338);
            UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", _2byteSigned));

            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 339);
            UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", _2byteSigned));

            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 340);
            UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", _2byteSigned));

            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 341);
            // The record limits at words 341–344 are signed tenths, shown as "℃" for temperature
            // and "%" for humidity.
            UpdateTextBlock(txtSetupRecordTempLowerLimit, string.Format("{0:F1}℃", _2byteSigned * 0.1));

            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 342);
            UpdateTextBlock(txtSetupRecordTempUpperLimit, string.Format("{0:F1}℃", _2byteSigned * 0.1));

            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 343);
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, string.Format("{0:F1}%", _2byteSigned * 0.1));

            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 344);
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, string.Format("{0:F1}%", _2byteSigned * 0.1));

            // strContent still holds the defrost countdown text from above. Clearing it here means
            // a word 345 value other than 0 or 1 shows an empty string instead of that old text.
            strContent = string.Empty;

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 345);
            if (_2byteUnsigned == 0)
                strContent = Res2Str("wl");
            else if (_2byteUnsigned == 1)
                strContent = Res2Str("dehumi");

            // The same text goes to two controls, the variable field and the DO18 output setup.
            UpdateTextBlock(txtVariable, strContent);
            UpdateTextBlock(txtSetupDO18Output, strContent);


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 347);
            // The alternation words 347–349 each map 0 and 1 to the two switching labels. Any
            // other value shows "-".
            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupCoolingAlternation, Res2Str("sequencial_switching"));
            else if (_2byteUnsigned == 1)
                UpdateTextBlock(txtSetupCoolingAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupCoolingAlternation, "-");


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 348);
            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupHeatingAlternation, Res2Str("sequencial_switching"));
            else if (_2byteUnsigned == 1)
                UpdateTextBlock(txtSetupHeatingAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupHeatingAlternation, "-");


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 349);
            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtSetupHumidAlternation, Res2Str("sequencial_switching"));
            else if (_2byteUnsigned == 1)
                UpdateTextBlock(txtSetupHumidAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupHumidAlternation, "-");


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 353);
            // The damper settings at words 353–356 are shown as raw percents with no scaling.
            UpdateTextBlock(txtSetupOADamper, string.Format("{0}%", _2byteUnsigned));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 354);
            UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", _2byteUnsigned));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
            UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", _2byteUnsigned));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
            UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", _2byteUnsigned));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 364);
            // The sensor corrections at words 364–369 are signed tenths. For example, -12 shows
            // "-1.2℃".
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", _2byteSigned * 0.1));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", _2byteSigned * 0.1));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", _2byteSigned * 0.1));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", _2byteSigned * 0.1));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", _2byteSigned * 0.1));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 369);
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", _2byteSigned * 0.1));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 373);
            // The CO2 setpoint and deviation at words 373 and 374 are unsigned raw ppm.
            UpdateTextBlock(txtSetupCO2, string.Format("{0}ppm", _2byteUnsigned));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 374);
            UpdateTextBlock(txtSetupCO2Deviation, string.Format("{0}ppm", _2byteUnsigned));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 375);
            // The AI range temperature limits are signed tenths, so a lower limit of -400 shows
            // "-40.0℃".
            UpdateTextBlock(txtAIRangeSetupTemperLowerLimit, string.Format("{0:F1}℃", _2byteSigned * 0.1));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 376);
            UpdateTextBlock(txtAIRangeSetupTemperUpperLimit, string.Format("{0:F1}℃", _2byteSigned * 0.1));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 377);
            // The humidity range limits at words 377 and 378 are read unsigned, unlike the
            // temperature limits, and are then scaled by 0.1.
            UpdateTextBlock(txtAIRangeSetupHumiLowerLimit, string.Format("{0:F1}%", _2byteUnsigned * 0.1));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 378);
            UpdateTextBlock(txtAIRangeSetupHumiUpperLimit, string.Format("{0:F1}%", _2byteUnsigned * 0.1));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 379);
            UpdateTextBlock(txtAIRangeSetupCO2LowerLimit, string.Format("{0}ppm", _2byteUnsigned));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 380);
            UpdateTextBlock(txtAIRangeSetupCO2UpperLimit, string.Format("{0}ppm", _2byteUnsigned));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 381);
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", _2byteSigned * 0.1));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 382);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", _2byteSigned * 0.1));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 383);
            // The CO2 correction is signed and not scaled, so -30 shows "-30ppm".
            UpdateTextBlock(txtSetupCO2Correction, string.Format("{0}ppm", _2byteSigned));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 384);
            // This line uses "{0}" rather than "{0:F1}", so the scaled double is printed with
            // default formatting instead of being fixed to one decimal.
            UpdateTextBlock(txtSetupDefrostTemperCorrection, string.Format("{0}℃", _2byteSigned * 0.1));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 385);
            // Zero shows the "unused" text for the defrost cycle. Any other value is a number of
            // hours.
            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtDefrostSetupCycle, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupCycle, string.Format("{0}{1}", _2byteUnsigned, Res2Str("hours")));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 386);
            UpdateTextBlock(txtDefrostSetupTime, string.Format("{0}{1}", _2byteUnsigned, Res2Str("minute")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 388);
            // The night setting counts as used only when word 388 equals 1.
            UpdateTextBlock(txtNightSetupUse, _2byteUnsigned == 1 ? Res2Str("used") : Res2Str("unused"));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 389);
            UpdateTextBlock(txtNightSetupTemper, string.Format("{0:F1}℃", _2byteSigned * 0.1));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 390);
            // The night humidity is unsigned tenths, and the night temperature just above is
            // signed tenths.
            UpdateTextBlock(txtNightSetupHumid, string.Format("{0:F1}%", _2byteUnsigned * 0.1));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 391);
            // The night start and stop words are shown as whole hours with the hour2 resource
            // text.
            UpdateTextBlock(txtNightSetupStartTime, string.Format("{0}{1}", _2byteUnsigned, Res2Str("hour2")));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 392);
            UpdateTextBlock(txtNightSetupStopTime, string.Format("{0}{1}", _2byteUnsigned, Res2Str("hour2")));

            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 394);
            // Zero means manual, and every nonzero value shows auto.
            UpdateTextBlock(txtSetupAirBlowOPMode, _2byteUnsigned == 0 ? Res2Str("manual") : Res2Str("auto"));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 395);

            // Values outside 0–2 show the literal "unknown". That literal does not go through
            // Res2Str, so it is not localized.
            if (_2byteUnsigned == 0)
                strContent = Res2Str("fan");
            else if (_2byteUnsigned == 1)
                strContent = Res2Str("heater");
            else if (_2byteUnsigned == 2)
                strContent = Res2Str("fan_heater");
            else
                strContent = "unknown";

            UpdateTextBlock(txtDefrostSetupMode, strContent);


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 396);
            // Zero shows the "unused" text for the air blow delay. Any other value is seconds.
            UpdateTextBlock(txtDefrostSetupAirBlowDelay, _2byteUnsigned == 0 ? Res2Str("unused") : string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 397);
            // Zero shows the literal "AI". Every other value shows the comm resource text.
            UpdateTextBlock(txtSetupCO2Sensor, _2byteUnsigned == 0 ? "AI" : Res2Str("comm"));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 398);
            // Word 398 maps 0–2 to the three fan proportional modes. Any other value shows "-".
            if (_2byteUnsigned == 0)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("cooling_mode"));
            else if (_2byteUnsigned == 1)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("heating_mode"));
            else if (_2byteUnsigned == 2)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("constant_temp_mode"));
            else
                UpdateTextBlock(txtFanPropSetupMode, "-");


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 399);
            // The fan run minimum and maximum at words 399 and 400 are raw percents.
            UpdateTextBlock(txtFanPropSetupRunMin, string.Format("{0}%", _2byteUnsigned));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 400);
            UpdateTextBlock(txtFanPropSetupRunMax, string.Format("{0}%", _2byteUnsigned));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 401);
            // The defrost operation in word 401 maps 0–3, and any other value shows the literal
            // "unknown". Code 3 reuses the same "temper" resource as the AO tables.
            if (_2byteUnsigned == 0)
                strContent = Res2Str("unused");
            else if (_2byteUnsigned == 1)
                strContent = Res2Str("cycle");
            else if (_2byteUnsigned == 2)
                strContent = Res2Str("comp_run_time");
            else if (_2byteUnsigned == 3)
                strContent = Res2Str("temper");
            else
                strContent = "unknown";

            UpdateTextBlock(txtDefrostSetupOperation, strContent);


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 402);
            UpdateTextBlock(txtDefrostSetupCoolingDelay, _2byteUnsigned == 0 ? Res2Str("unused") : string.Format("{0}{1}", _2byteUnsigned, Res2Str("sec")));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 403);
            UpdateTextBlock(txtDefrostSetupAlarmDelay, _2byteUnsigned == 0 ? Res2Str("unused") : string.Format("{0}{1}", _2byteUnsigned, Res2Str("minute")));


            _2byteUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 404);
            // Word 404 maps the lamp setting: 0 is unused, 1 manual and 2 auto. Any other value
            // shows "-".
            if( _2byteUnsigned == 0)
                UpdateTextBlock(txtSetupLamp, Res2Str("unused"));
            else if(_2byteUnsigned == 1)
                UpdateTextBlock(txtSetupLamp, Res2Str("manual"));
            else if(_2byteUnsigned == 2)
                UpdateTextBlock(txtSetupLamp, Res2Str("auto"));
            else
                UpdateTextBlock(txtSetupLamp, "-");


            // Words 405, 406, 408 and 409 are read with mGetConverterAddrToLowByte rather than the
            // 16-bit readers and are shown as raw percents.
            _2byteUnsigned = CalAddress.mGetConverterAddrToLowByte(data, 405);
            UpdateTextBlock(txtFanPropSetupRunNightMin, string.Format("{0}%", _2byteUnsigned));


            _2byteUnsigned = CalAddress.mGetConverterAddrToLowByte(data, 406);
            UpdateTextBlock(txtFanPropSetupRunNightMax, string.Format("{0}%", _2byteUnsigned));


            _2byteSigned = CalAddress.mGetConverterAddrToInt16(data, 407);
            // The defrost start temperature is signed tenths, so -30 shows "-3.0℃".
            UpdateTextBlock(txtDefrostSetupDefrostStart, string.Format("{0:F1}℃", _2byteSigned * 0.1));


            _2byteUnsigned = CalAddress.mGetConverterAddrToLowByte(data, 408);
            UpdateTextBlock(txtSetupCO2PropMin, string.Format("{0}%", _2byteUnsigned));


            _2byteUnsigned = CalAddress.mGetConverterAddrToLowByte(data, 409);
            UpdateTextBlock(txtSetupCO2PropMax, string.Format("{0}%", _2byteUnsigned));


            // This is called last, so the graph receives values taken from this same buffer. Any
            // reading whose block was skipped, because its sensor is not in use, is passed as 0.0.
            UpdateRealtimeGraph( currentTemper, currentHumi, currentCO2, currentOutdoorTemper, currentOutdoorHumi  
                                , currentExhaustTemper, currentExhaustHumi, currentMixedTemper, currentMixedHumi, currentDefrostTemper);
        }

    }
}
