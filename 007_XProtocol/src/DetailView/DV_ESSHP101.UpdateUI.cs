/*
 * Decodes one raw register snapshot from the device into the ESSHP101 detail view. The view's
 * parts are the output and warning LEDs, live temperatures and pressures, run-state indicators,
 * and the setup, accumulation and delay values shown on the other tabs. UpdateUI is the single
 * entry point. It resolves each register number through CalAddress, either to a byte offset for
 * bit tests or to a decoded 16-bit value, and passes the result to view helpers such as
 * SetLEDForSystem, SetLEDForWarning, UpdateTextBlock, ShowMainValue and UpdateState. Sensor enable
 * bits read along the way decide which live readings are shown, and they are packed into a flag
 * word. The method ends by handing the live readings and that flag word to UpdateRealtimeGraph.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;
namespace XProtocol.DetailView
{
    /// <summary>
    /// DESSHP101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHP101 : BaseDetailView
    {
        //부모 클래스(BaseDetailView)의 함수들 Override
        public override void UpdateUI(byte[] data)
        {
            // Only null and empty arrays return early. Every later read assumes data is long
            // enough to cover each register referenced below, up to register 438.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] buff = new byte[2]; //Int16 변환 버퍼
            Int16 val16;
            UInt16 uval16;

            // These readings start at 0 and keep that value when their sensor is disabled, so
            // UpdateRealtimeGraph receives 0 for any sensor whose bit in flag stays clear.
            double wateri = 0, watero = 0, phei = 0, pheo = 0;    //온도 그래프를 위한 color값
            // sht, hp and lp are read unconditionally later, so they are always filled before the
            // graph call. The other six here depend on the enable bits in register 334.
            double oa = 0, coili = 0, coilo = 0, compi = 0, compo = 0, drh = 0, sht = 0, hp = 0, lp = 0;

            //차례로 OA,COIL IN, COIL OUT, COMP IN, COMP OUT, DRH, WATER IN, WATER OUT, PHE IN, PHE OUT센서 Flag
            int flag = 0;
            
            //위젯을 로그인한 사용자에 따라 ON/OFF
            if (!bCheckUserAuth && OwnerAuthority == UserAuthority.NORMAL)
            {
                // firstTabItem makes the loop pass over only the first entry in tabControl.Items,
                // whatever that tab is. Reordering the tabs changes which one stays shown, and
                // every later tab item is passed to ShowControl with false.
                bool firstTabItem = true;
                foreach (TabItem item in tabControl.Items)
                {
                    if (firstTabItem) firstTabItem = false;   //운전 정보는 바인딩을 하지 않는다.
                    else ShowControl(item, false);
                }

                // Set only inside the NORMAL branch, so the tab loop runs once while this flag
                // stays true. For any other authority the flag stays false and the condition is
                // simply checked again on each update.
                bCheckUserAuth = true;
            }

            int pos;
            // mGetConverterAddressPos maps a register number to a byte offset in data. Each
            // register here is read as two bytes, and the byte at pos + 1 carries the flags
            // numbered bit 0 to bit 7 in the comments.
            pos = CalAddress.mGetConverterAddressPos(207);
            // SetLEDForSystem receives the whole byte plus a single-bit mask, so the masks 1
            // through 128 pick bits 0 through 7. For example, a byte of 0x09 has the mask 1 and
            // mask 8 bits set, matching the pump and compressor entries.
            SetLEDForSystem(data[pos + 1], 1, imgOutputPump);   //bit 0, 펌프가 ON상태
            SetLEDForSystem(data[pos + 1], 2, imgOutputFan1);   //bit 1, 팬 1이 ON상태
            SetLEDForSystem(data[pos + 1], 4, imgOutputFan2);   //bit 2, 팬 2가 ON상태
            SetLEDForSystem(data[pos + 1], 8, imgOutputComp);   //bit 3, 압축기가 ON상태
            SetLEDForSystem(data[pos + 1], 16, imgOutputHeatStatus);    //bit 4, 난방운전상태
            SetLEDForSystem(data[pos + 1], 32, imgOutputCoolStatus);    //bit 5, 냉방운전상태
            SetLEDForSystem(data[pos + 1], 64, imgOutputCoolHeatStatus);    //bit 6, 제습운전상태
            SetLEDForSystem(data[pos + 1], 128, imgOutput4way); //bit 7, 사방밸브가 ON상태

            // Register 208 uses only masks 1, 2, 4 and 128 of its second byte. Bits 3 to 6 are
            // reserved and have no widget.
            pos = CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[pos + 1], 1, imgOutputINJ);    //bit 0, 공조기용 인젝션가열 ON상태
            SetLEDForSystem(data[pos + 1], 2, imgOutputDRH);    //bit 1, DRH가열 ON상태
            SetLEDForSystem(data[pos + 1], 4, imgOutputCCH);    //bit 2, CCH가열 ON상태
            //bit 3, 예약 사용
            //bit 4, 예약 사용.
            //bit 5, 예약 사용
            //bit 6, 예약 사용
            SetLEDForSystem(data[pos + 1], 128, imgOutputAlarm);    //bit 7, 알람상태

            // Register 334 holds the enable bits for the OA, coil in/out, comp in/out and DRH
            // sensors. Each set bit causes its temperature register (213 to 218) to be read, shown
            // and recorded in flag. Each clear bit hides the value and leaves the matching
            // variable at 0.
            pos = CalAddress.mGetConverterAddressPos(334);
            if ((data[pos + 1] & 1) > 0)
            {
                // mGetConverterAddrToInt16 decodes the register as a signed 16-bit value, so
                // readings below zero are kept. The raw value is in tenths of a degree: raw -35
                // becomes oa = -3.5 and the text "-3.5℃".
                val16 = CalAddress.mGetConverterAddrToInt16(data, 213);
                oa = val16 * 0.1;
                UpdateTextBlock(txtOATemp, string.Format("{0:F1}{1}", oa, "℃"));

                // Bit 0x0001 in flag mirrors the OA enable bit. flag is built only from enable
                // bits, never from the readings, so an enabled sensor reading 0.0℃ still sets its
                // bit.
                flag |= 0x0001;

                // ShowMainValue is called in both branches, so each sensor row is re-evaluated on
                // every update and follows changes to the enable bit without any stored state.
                ShowMainValue(rdefOATemp, true);
            }
            else
            {
                ShowMainValue(rdefOATemp, false);
            }

            if ((data[pos + 1] & 2) > 0)
            {
                val16 = CalAddress.mGetConverterAddrToInt16(data, 214);
                coili = val16 * 0.1;
                UpdateTextBlock(txtCoilIn, string.Format("{0:F1}{1}", coili, "℃")); ;

                // Flag bits 0x0001 to 0x0020 line up one to one with masks 1 to 32 of register
                // 334. With OA and coil in enabled, flag is 0x0003 at this point.
                flag |= 0x0002;

                ShowMainValue(rdefCoilIn, true);
            }
            else
            {
                ShowMainValue(rdefCoilIn, false);
            }

            if ((data[pos + 1] & 4) > 0)
            {
                val16 = CalAddress.mGetConverterAddrToInt16(data, 215);
                coilo = val16 * 0.1;
                UpdateTextBlock(txtCoilOut, string.Format("{0:F1}{1}", coilo, "℃"));

                flag |= 0x0004;

                ShowMainValue(rdefCoilOut, true);
            }
            else
            {
                ShowMainValue(rdefCoilOut, false);
            }

            if ((data[pos + 1] & 8) > 0)
            {
                val16 = CalAddress.mGetConverterAddrToInt16(data, 216);
                compi = val16 * 0.1;
                UpdateTextBlock(txtCompIn, string.Format("{0:F1}{1}", compi, "℃"));

                flag |= 0x0008;

                ShowMainValue(rdefCompIn, true);
            }
            else
            {
                ShowMainValue(rdefCompIn, false);
            }

            if ((data[pos + 1] & 16) > 0)
            {
                val16 = CalAddress.mGetConverterAddrToInt16(data, 217);
                compo = val16 * 0.1;
                UpdateTextBlock(txtCompOut, string.Format("{0:F1}{1}", compo, "℃"));

                flag |= 0x0010;

                ShowMainValue(rdefCompOut, true);
            }
            else
            {
                ShowMainValue(rdefCompOut, false);
            }

            if ((data[pos + 1] & 32) > 0)
            {
                val16 = CalAddress.mGetConverterAddrToInt16(data, 218);
                drh = val16 * 0.1;
                UpdateTextBlock(txtDRH, string.Format("{0:F1}{1}", drh, "℃"));

                // DRH is the last of the six masks tested in register 334. Masks 64 and 128 are
                // not examined, so flag bits 0x0040 and 0x0080 are never set.
                flag |= 0x0020;

                ShowMainValue(rdefDRH, true);
            }
            else
            {
                ShowMainValue(rdefDRH, false);
            }

            // Register 435 carries the enable bits for the water in/out and PHE in/out sensors in
            // masks 1 to 8. Their readings come from registers 229 to 232 and are recorded in the
            // upper byte of flag.
            pos = CalAddress.mGetConverterAddressPos(435);
            if ((data[pos + 1] & 1) > 0)
            {
                val16 = CalAddress.mGetConverterAddrToInt16(data, 229);
                wateri = val16 * 0.1;
                // These four readings use ToString("F1") plus the unit instead of string.Format.
                // Both give one decimal place, so raw 412 shows as "41.2℃".
                UpdateTextBlock(txtWaterIn, wateri.ToString("F1") + "℃");

                // The water and PHE bits start at 0x0100, leaving a gap after 0x0020. With OA,
                // water in and PHE out enabled, flag becomes 0x0001 | 0x0100 | 0x0800 = 0x0901.
                flag |= 0x0100;

                ShowMainValue(rdefWaterIn, true);
            }
            else
            {
                ShowMainValue(rdefWaterIn, false);
            }

            if ((data[pos + 1] & 2) > 0)
            {
                val16 = CalAddress.mGetConverterAddrToInt16(data, 230);
                watero = val16 * 0.1;
                UpdateTextBlock(txtWaterOut, watero.ToString("F1") + "℃");

                flag |= 0x0200;

                ShowMainValue(rdefWaterOut, true);
            }
            else
            {
                ShowMainValue(rdefWaterOut, false);
            }

            if ((data[pos + 1] & 4) > 0)
            {
                val16 = CalAddress.mGetConverterAddrToInt16(data, 231);
                phei = val16 * 0.1;
                UpdateTextBlock(txtPHEIn, phei.ToString("F1") + "℃");

                flag |= 0x0400;

                ShowMainValue(rdefPHEIn, true);
            }
            else
            {
                ShowMainValue(rdefPHEIn, false);
            }

            if ((data[pos + 1] & 8) > 0)
            {
                val16 = CalAddress.mGetConverterAddrToInt16(data, 232);
                pheo = val16 * 0.1;
                UpdateTextBlock(txtPHEOut, pheo.ToString("F1") + "℃");

                flag |= 0x0800;

                ShowMainValue(rdefPHEOut, true);
            }
            else
            {
                ShowMainValue(rdefPHEOut, false);
            }

            // Superheat, high pressure and low pressure have no enable bit. They are read and
            // displayed on every call, and their values always reach the graph call.
            val16 = CalAddress.mGetConverterAddrToInt16(data, 238);
            sht = val16 * 0.1;
            UpdateTextBlock(txtSuperheat, sht.ToString("F1") + "℃");

            val16 = CalAddress.mGetConverterAddrToInt16(data, 239);
            hp = val16 * 0.1;
            // Pressures use the same tenths scaling as temperatures, so raw 185 in register 239
            // displays as "18.5bar".
            UpdateTextBlock(txtHP, hp.ToString("F1") + "bar");

            val16 = CalAddress.mGetConverterAddrToInt16(data, 240);
            lp = val16 * 0.1;
            UpdateTextBlock(txtLP, lp.ToString("F1") + "bar");

            // Registers 250, 251 and 252 are checked in that order, and the first nonzero value is
            // shown with the "sec" resource. If 250 is 0 and 251 holds 30, the text is 30 followed
            // by that resource and 252 is never read. If all three are 0, the text is cleared to
            // an empty string.
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (uval16 > 0)
                UpdateTextBlock(txtOutageRecovery, string.Format("{0}{1}", uval16, Res2Str("sec")));
            else
            {
                // Reached only when register 250 is 0.
                uval16 = CalAddress.mGetConverterAddrToUInt16(data, 251);
                if (uval16 > 0)
                    UpdateTextBlock(txtOutageRecovery, string.Format("{0}{1}", uval16, Res2Str("sec")));
                else
                {
                    // Reached only when both 250 and 251 are 0.
                    uval16 = CalAddress.mGetConverterAddrToUInt16(data, 252);
                    if (uval16 > 0)
                        UpdateTextBlock(txtOutageRecovery, string.Format("{0}{1}", uval16, Res2Str("sec")));
                    else
                        UpdateTextBlock(txtOutageRecovery, "");
                }
            }

            // Register 221 is shown as an unsigned whole percentage with no scaling, so raw 65
            // displays as "65%".
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 221);
            UpdateTextBlock(txtAOPressureProp, string.Format("{0}%", uval16));

            // Register 297 drives the power and defrost buttons and the run-state indicators. Mask
            // 16 is used twice, for the defrost button image and for stateDefrost, so both come
            // from the same bit.
            pos = CalAddress.mGetConverterAddressPos(297);
            // The button helpers receive the byte and a mask in the same way as the LED helpers.
            // Mask 1 selects the power state.
            SetImagePowerButton(imgPower, data[pos + 1], 1);
            SetImageDefrostButton(imgForcedDefrosting, data[pos + 1], 16);

            // Each UpdateState call gets a bool from one mask of the second byte: 2 for real run,
            // 4 for cooling, 8 for heating and 16 for defrost.
            UpdateState(stateRealRun, 0 < (data[pos + 1] & 2));
            UpdateState(stateCooling, 0 < (data[pos + 1] & 4));
            UpdateState(stateHeating, 0 < (data[pos + 1] & 8));
            UpdateState(stateDefrost, 0 < (data[pos + 1] & 16));

            // The remote-stop text uses the top bit of the first byte of register 297, not the
            // second byte used by the calls above.
            ShowControl(txtRemoteStop, (data[pos] & 0x80) > 0);

            // Register 298 supplies sixteen warning flags. Masks on data[pos + 1] cover the first
            // eight, and masks on data[pos] continue with the next eight, unlike registers 207 and
            // 208, which read only data[pos + 1].
            pos = CalAddress.mGetConverterAddressPos(298);
            SetLEDForWarning(data[pos + 1], 1, imgWarnPump);
            SetLEDForWarning(data[pos + 1], 2, imgWarnFan1);
            SetLEDForWarning(data[pos + 1], 4, imgWarnFan2);
            SetLEDForWarning(data[pos + 1], 8, imgWarnComp);
            SetLEDForWarning(data[pos + 1], 16, imgWarnWFS1);
            SetLEDForWarning(data[pos + 1], 32, imgWarnWFS2);
            SetLEDForWarning(data[pos + 1], 64, imgWarnNPR);
            SetLEDForWarning(data[pos + 1], 128, imgWarnWaterOutLowTemp);
            // From here the masks apply to data[pos], the other byte of register 298. Its mask 1
            // follows mask 128 of data[pos + 1] in the warning order.
            SetLEDForWarning(data[pos], 1, imgWarnWaterOutHighTemp);
            SetLEDForWarning(data[pos], 2, imgWarnWaterInLowTemp);
            SetLEDForWarning(data[pos], 4, imgWarnWaterInHighTemp);
            SetLEDForWarning(data[pos], 8, imgWarnDefrostUnstable);
            SetLEDForWarning(data[pos], 16, imgWarnLPUnstable);
            SetLEDForWarning(data[pos], 32, imgWarnOAInhaleTempDiff);
            SetLEDForWarning(data[pos], 64, imgWarnDischargeTemp);
            SetLEDForWarning(data[pos], 128, imgWarnHP);

            // Only masks 1 to 8 of the second byte of register 299 map to warning LEDs. Its first
            // byte is not read.
            pos = CalAddress.mGetConverterAddressPos(299);
            SetLEDForWarning(data[pos + 1], 1, imgWarnLP);
            SetLEDForWarning(data[pos + 1], 2, imgWarnEmergencyHP);
            SetLEDForWarning(data[pos + 1], 4, imgWarnFreeze);
            SetLEDForWarning(data[pos + 1], 8, imgWarnOCS);

            // Register 300 uses all sixteen bits: the second byte for the AI1 to AI8 warnings and
            // the first byte for MC8NT ports 1 to 8.
            pos = CalAddress.mGetConverterAddressPos(300);
            SetLEDForWarning(data[pos + 1], 1, imgWarnAI1);
            SetLEDForWarning(data[pos + 1], 2, imgWarnAI2);
            SetLEDForWarning(data[pos + 1], 4, imgWarnAI3);
            SetLEDForWarning(data[pos + 1], 8, imgWarnAI4);
            SetLEDForWarning(data[pos + 1], 16, imgWarnAI5);
            SetLEDForWarning(data[pos + 1], 32, imgWarnAI6);
            SetLEDForWarning(data[pos + 1], 64, imgWarnAI7);
            SetLEDForWarning(data[pos + 1], 128, imgWarnAI8);
            SetLEDForWarning(data[pos], 1, imgWarnMC8NTPort1);
            SetLEDForWarning(data[pos], 2, imgWarnMC8NTPort2);
            SetLEDForWarning(data[pos], 4, imgWarnMC8NTPort3);
            SetLEDForWarning(data[pos], 8, imgWarnMC8NTPort4);
            SetLEDForWarning(data[pos], 16, imgWarnMC8NTPort5);
            SetLEDForWarning(data[pos], 32, imgWarnMC8NTPort6);
            SetLEDForWarning(data[pos], 64, imgWarnMC8NTPort7);
            SetLEDForWarning(data[pos], 128, imgWarnMC8NTPort8);

            // Register 301 adds four more warning LEDs from masks 1 to 8 of its second byte.
            pos = CalAddress.mGetConverterAddressPos(301);
            SetLEDForWarning(data[pos + 1], 1, imgWarnHPSensor);
            SetLEDForWarning(data[pos + 1], 2, imgWarnLPSensor);
            SetLEDForWarning(data[pos + 1], 4, imgWarnPressureSensorComm);
            SetLEDForWarning(data[pos + 1], 8, imgWarnMC8NTComm);

            // The operating mode is read through the IgnoreHighBit variant and then matched
            // exactly against 0, 1 and 2. Any other result shows the literal text "unknown" rather
            // than a resource string.
            uval16 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 302);
            if (uval16 == 0)
                UpdateTextBlock(txtSetupOPMode, Res2Str("cooling"));
            else if (uval16 == 1)
                UpdateTextBlock(txtSetupOPMode, Res2Str("heating"));
            else if (uval16 == 2)
                UpdateTextBlock(txtSetupOPMode, Res2Str("cooling_heating"));
            else
                UpdateTextBlock(txtSetupOPMode, "unknown");

            // Setpoints read with mGetConverterAddrToInt16 keep their sign and are shown in
            // tenths. They have no "unused" case, so raw 0 prints as "0.0℃".
            val16 = CalAddress.mGetConverterAddrToInt16(data, 303);
            UpdateTextBlock(txtSetupHeatingTemper, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 304);
            UpdateTextBlock(txtSetupCoolingTemper, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            // For these delay registers, 0 shows Res2Str("unused"). Any other value is a whole
            // number of seconds, so raw 120 shows 120 followed by the "sec" resource.
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 306);
            if (uval16 == 0)
                UpdateTextBlock(txtSetupOutageRecovery, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupOutageRecovery, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 307);
            if (uval16 == 0)
                UpdateTextBlock(txtSetupPumpStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpStopDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));
            
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 308);
            if (uval16 == 0)
                UpdateTextBlock(txtSetupRestartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRestartDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 309);
            if (uval16 == 0)
                UpdateTextBlock(txtSetup4waySwitchingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetup4waySwitchingDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            // Heating maximum and deviation, and cooling minimum and deviation, are signed tenths
            // of a degree with no unused case.
            val16 = CalAddress.mGetConverterAddrToInt16(data, 310);
            UpdateTextBlock(txtSetupHeatingMax, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));
                
            val16 = CalAddress.mGetConverterAddrToInt16(data, 311);
            UpdateTextBlock(txtSetupHeatingDev, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 312);
            UpdateTextBlock(txtSetupCoolingMin, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 313);
            UpdateTextBlock(txtSetupCoolingDev, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            // Pump run modes 0, 1 and 2 map to the "unused", "always2" and "run" resources. Other
            // values fall through to the literal "unknown".
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 314);
            if (uval16 == 0)
                UpdateTextBlock(txtSetupPumpRun, Res2Str("unused"));
            else if (uval16 == 1)
                UpdateTextBlock(txtSetupPumpRun, Res2Str("always2"));
            else if (uval16 == 2)
                UpdateTextBlock(txtSetupPumpRun, Res2Str("run"));
            else
                UpdateTextBlock(txtSetupPumpRun, "unknown");

            // The auxiliary setpoints are read unsigned, so they never show a negative
            // temperature. 0 means unused; otherwise raw 450 displays as "45.0℃". The deviation
            // registers after each setpoint have no unused case.
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 315);
            if (uval16 == 0)
                UpdateTextBlock(txtAuxSetupINJTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAuxSetupINJTemp, string.Format("{0:F1}{1}", uval16 * 0.1, "℃"));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(txtAuxSetupINJDev, string.Format("{0:F1}{1}", uval16 * 0.1, "℃"));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 317);
            if (uval16 == 0)
                UpdateTextBlock(txtAuxSetupDRHTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAuxSetupDRHTemp, string.Format("{0:F1}{1}", uval16 * 0.1, "℃"));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(txtAuxSetupDRHDev, string.Format("{0:F1}{1}", uval16 * 0.1, "℃"));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 319);
            if (uval16 == 0)
                UpdateTextBlock(txtAuxSetupCCHTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAuxSetupCCHTemp, string.Format("{0:F1}{1}", uval16 * 0.1, "℃"));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateTextBlock(txtAuxSetupCCHDev, string.Format("{0:F1}{1}", uval16 * 0.1, "℃"));

            // Suspend time and operating time are whole minutes with 0 meaning unused. The OA
            // temperature and inhale difference between them are unsigned tenths of a degree.
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 321);
            if (uval16 == 0)
                UpdateTextBlock(txtDefrostSetupSuspendTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupSuspendTime, string.Format("{0}{1}", uval16, Res2Str("minute")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 322);
            if (uval16 == 0)
                UpdateTextBlock(txtDefrostSetupOATemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupOATemp, string.Format("{0:F1}{1}", uval16 * 0.1, "℃"));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtDefrostSetupOAInhaleTempDiff, string.Format("{0:F1}{1}", uval16 * 0.1, "℃"));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 324);
            if (uval16 == 0)
                UpdateTextBlock(txtDefrostSetupOPTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupOPTime, string.Format("{0}{1}", uval16, Res2Str("minute")));

            // These pressure setpoints use -11 rather than 0 as the unused marker, so raw 0 is a
            // valid "0.0bar". Only exactly -11 is replaced; raw -10 still shows "-1.0bar".
            val16 = CalAddress.mGetConverterAddrToInt16(data, 325);
            if (val16 == -11)
                UpdateTextBlock(txtDefrostSetupFinHP, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupFinHP, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 326);
            if (val16 == -11)
                UpdateTextBlock(txtAOSetupHeatingPressure, Res2Str("unused"));
            else
                UpdateTextBlock(txtAOSetupHeatingPressure, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 327);
            UpdateTextBlock(txtAOSetupHeatingPressureDev, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            // The proportional minimum and maximum are whole percentages without the 0.1 scaling,
            // so raw 30 displays as "30%".
            val16 = CalAddress.mGetConverterAddrToInt16(data, 328);
            UpdateTextBlock(txtAOSetupHeatingPropMin, string.Format("{0}{1}", val16, "%"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 329);
            UpdateTextBlock(txtAOSetupHeatingPropMax, string.Format("{0}{1}", val16, "%"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 330);
            if (val16 == -11)
                UpdateTextBlock(txtAOSetupCoolingProp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAOSetupCoolingProp, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 331);
            UpdateTextBlock(txtAOSetupCoolingPressureDev, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 332);
            UpdateTextBlock(txtAOSetupCoolingPropMin, string.Format("{0}{1}", val16, "%"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 333);
            UpdateTextBlock(txtAOSetupCoolingPropMax, string.Format("{0}{1}", val16, "%"));

            // pos is resolved again for register 334 because later registers overwrote it. These
            // lines show the same enable bits that gated the live readings as used/unused text on
            // the sensor setup tab.
            pos = CalAddress.mGetConverterAddressPos(334);
            UpdateTextBlock(txtSensorSetupUseOA, ((data[pos + 1] & 1) > 0) ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseCoilIn, ((data[pos + 1] & 2) > 0) ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseCoilOut, ((data[pos + 1] & 4) > 0) ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseCompIn, ((data[pos + 1] & 8) > 0) ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseCompOut, ((data[pos + 1] & 16) > 0) ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseDRH, ((data[pos + 1] & 32) > 0) ? Res2Str("used") : Res2Str("unused"));

            // Calibration offsets are signed tenths with no unused case, so raw -5 shows "-0.5℃".
            val16 = CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(txtSensorSetupCalOA, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(txtSensorSetupCalCoilIn, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 337);
            UpdateTextBlock(txtSensorSetupCalCoilOut, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 338);
            UpdateTextBlock(txtSensorSetupCalCompIn, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 339);
            UpdateTextBlock(txtSensorSetupCalCompOut, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 340);
            UpdateTextBlock(txtSensorSetupCalDRH, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));


            // Calibration continues at register 343 for the inlet, outlet and PHE sensors.
            // Registers 341 and 342 are not read in this method.
            val16 = CalAddress.mGetConverterAddrToInt16(data, 343);
            UpdateTextBlock(txtSensorSetupCalInlet, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 344);
            UpdateTextBlock(txtSensorSetupCalOutlet, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 345);
            UpdateTextBlock(txtSensorSetupCalPHEIn, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 346);
            UpdateTextBlock(txtSensorSetupCalPHEOut, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            // Register 351 holds the contact type of each input: a set bit shows "N.C" and a clear
            // bit shows "N.O". The second byte covers eight inputs, and from the first byte only
            // mask 1 (OCS) and mask 8 (remote) are read.
            pos = CalAddress.mGetConverterAddressPos(351);
            UpdateTextBlock(txtCPSetupPump, ((data[pos + 1] & 1) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupFan1, ((data[pos + 1] & 2) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupFan2, ((data[pos + 1] & 4) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupComp, ((data[pos + 1] & 8) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupWFS1, ((data[pos + 1] & 16) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupWFS2, ((data[pos + 1] & 32) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupRP, ((data[pos + 1] & 64) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupDEF, ((data[pos + 1] & 128) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupOCS, ((data[pos] & 1) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSetupRemote, ((data[pos] & 8) > 0) ? "N.C" : "N.O");

            // Each of these per-input timing registers shows "unused" for 0 and otherwise a whole
            // number of seconds. Their order follows the contact-type list of register 351, from
            // pump through OCS.
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 353);
            if (uval16 == 0)
                UpdateTextBlock(txtISTSetupPump, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupPump, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 354);
            if (uval16 == 0)
                UpdateTextBlock(txtISTSetupFan1, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupFan1, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 355);
            if (uval16 == 0)
                UpdateTextBlock(txtISTSetupFan2, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupFan2, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 356);
            if (uval16 == 0)
                UpdateTextBlock(txtISTSetupComp, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupComp, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 357);
            if (uval16 == 0)
                UpdateTextBlock(txtISTSetupWFS1, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupWFS1, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 358);
            if (uval16 == 0)
                UpdateTextBlock(txtISTSetupWFS2, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupWFS2, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 359);
            if (uval16 == 0)
                UpdateTextBlock(txtISTSetupRP, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupRP, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 360);
            if (uval16 == 0)
                UpdateTextBlock(txtISTSetupDEF, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupDEF, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 361);
            if (uval16 == 0)
                UpdateTextBlock(txtISTSetupOCS, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupOCS, string.Format("{0}{1}", uval16, Res2Str("sec")));

            // The remote input's timing comes from register 364, not the number after 361.
            // Registers 362 and 363 are not read here.
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 364);
            if (uval16 == 0)
                UpdateTextBlock(txtISTSetupRemote, Res2Str("unused"));
            else
                UpdateTextBlock(txtISTSetupRemote, string.Format("{0}{1}", uval16, Res2Str("sec")));

            // These alarm thresholds are signed, and 0 is their unused marker, unlike the -11
            // marker of the pressure setpoints. Nonzero values are tenths, so raw -20 shows
            // "-2.0℃".
            val16 = CalAddress.mGetConverterAddrToInt16(data, 371);
            if (val16 == 0)
                UpdateTextBlock(txtAlarmSetupHeatingWaterOutLowTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupHeatingWaterOutLowTemp, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 372);
            if (val16 == 0)
                UpdateTextBlock(txtAlarmSetupCoolingWaterOutHighTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupCoolingWaterOutHighTemp, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 373);
            if (val16 == 0)
                UpdateTextBlock(txtAlarmSetupHeatingWaterInLowTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupHeatingWaterInLowTemp, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 374);
            if (val16 == 0)
                UpdateTextBlock(txtAlarmSetupCoolingWaterInHighTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupCoolingWaterInHighTemp, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            // The two instability thresholds are whole counts shown with the "count_per_hour"
            // resource and are not scaled by 0.1.
            val16 = CalAddress.mGetConverterAddrToInt16(data, 375);
            if (val16 == 0)
                UpdateTextBlock(txtAlarmSetupDefrostUnstable, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupDefrostUnstable, string.Format("{0}{1}", val16, Res2Str("count_per_hour")));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 376);
            if (val16 == 0)
                UpdateTextBlock(txtAlarmSetupLPUnstable, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupLPUnstable, string.Format("{0}{1}", val16, Res2Str("count_per_hour")));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 377);
            if (val16 == 0)
                UpdateTextBlock(txtAlarmSetupOAInhaleTempDiff, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupOAInhaleTempDiff, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 378);
            if (val16 == 0)
                UpdateTextBlock(txtAlarmSetupDischargeHighTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupDischargeHighTemp, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            // Accumulated run times are unsigned whole hours and the defrost total is a count.
            // None of them has an unused case, so 0 prints as 0.
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 379);
            UpdateTextBlock(txtAccumEqpRun, string.Format("{0}{1}", uval16, Res2Str("hours")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 380);
            UpdateTextBlock(txtAccumFan1, string.Format("{0}{1}", uval16, Res2Str("hours")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 381);
            UpdateTextBlock(txtAccumFan2, string.Format("{0}{1}", uval16, Res2Str("hours")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 382);
            UpdateTextBlock(txtAccumComp, string.Format("{0}{1}", uval16, Res2Str("hours")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 383);
            UpdateTextBlock(txtAccumDefrost, string.Format("{0}{1}", uval16, Res2Str("count")));

            // Registers 391 to 401 form one DCH block: three start delays, three stop delays, HPS,
            // HPC and LPS, and two deviations. The same layout repeats for DCC at 402, DCCH at 413
            // and DCDef at 424, each shifted by 11 registers.
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 391);
            if (uval16 == 0)
                UpdateTextBlock(txtDCHSetupStatusStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCHSetupStatusStartDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 392);
            if (uval16 == 0)
                UpdateTextBlock(txtDCHSetupFanStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCHSetupFanStartDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 393);
            if (uval16 == 0)
                UpdateTextBlock(txtDCHSetupCompStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCHSetupCompStartDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            // Stop delays have no unused case, so raw 0 prints as 0 seconds, unlike the start
            // delays just above.
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 394);
            UpdateTextBlock(txtDCHSetupStatusStopDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 395);
            UpdateTextBlock(txtDCHSetupFanStopDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 396);
            UpdateTextBlock(txtDCHSetupCompStopDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            // HPS, HPC and LPS use the -11 unused marker and signed tenths of a bar. The two
            // deviation registers after them always print a value.
            val16 = CalAddress.mGetConverterAddrToInt16(data, 397);
            if (val16 == -11)
                UpdateTextBlock(txtDCHSetupHPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCHSetupHPS, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 398);
            if (val16 == -11)
                UpdateTextBlock(txtDCHSetupHPC, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCHSetupHPC, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 399);
            if (val16 == -11)
                UpdateTextBlock(txtDCHSetupLPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCHSetupLPS, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 400);
            UpdateTextBlock(txtDCHSetupHPCDev, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 401);
            UpdateTextBlock(txtDCHSetupLPSDev, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            // Same layout as the DCH block, shifted to registers 402 to 412.
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 402);
            if (uval16 == 0)
                UpdateTextBlock(txtDCCSetupStatusStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCSetupStatusStartDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 403);
            if (uval16 == 0)
                UpdateTextBlock(txtDCCSetupFanStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCSetupFanStartDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 404);
            if (uval16 == 0)
                UpdateTextBlock(txtDCCSetupCompStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCSetupCompStartDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 405);
            UpdateTextBlock(txtDCCSetupStatusStopDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 406);
            UpdateTextBlock(txtDCCSetupFanStopDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 407);
            UpdateTextBlock(txtDCCSetupCompStopDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 408);
            if (val16 == -11)
                UpdateTextBlock(txtDCCSetupHPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCSetupHPS, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 409);
            if (val16 == -11)
                UpdateTextBlock(txtDCCSetupHPC, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCSetupHPC, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 410);
            if (val16 == -11)
                UpdateTextBlock(txtDCCSetupLPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCSetupLPS, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 411);
            UpdateTextBlock(txtDCCSetupHPCDev, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 412);
            UpdateTextBlock(txtDCCSetupLPSDev, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            // Same layout again, for registers 413 to 423.
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 413);
            if (uval16 == 0)
                UpdateTextBlock(txtDCCHSetupStatusStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCHSetupStatusStartDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 414);
            if (uval16 == 0)
                UpdateTextBlock(txtDCCHSetupFanStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCHSetupFanStartDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 415);
            if (uval16 == 0)
                UpdateTextBlock(txtDCCHSetupCompStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCHSetupCompStartDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 416);
            UpdateTextBlock(txtDCCHSetupStatusStopDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 417);
            UpdateTextBlock(txtDCCHSetupFanStopDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 418);
            UpdateTextBlock(txtDCCHSetupCompStopDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 419);
            if (val16 == -11)
                UpdateTextBlock(txtDCCHSetupHPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCHSetupHPS, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 420);
            if (val16 == -11)
                UpdateTextBlock(txtDCCHSetupHPC, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCHSetupHPC, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 421);
            if (val16 == -11)
                UpdateTextBlock(txtDCCHSetupLPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCCHSetupLPS, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 422);
            UpdateTextBlock(txtDCCHSetupHPCDev, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 423);
            UpdateTextBlock(txtDCCHSetupLPSDev, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));


            // Last repetition of the block, registers 424 to 434, ending just before the second
            // enable register, 435.
            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 424);
            if (uval16 == 0)
                UpdateTextBlock(txtDCDefSetupStatusStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCDefSetupStatusStartDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 425);
            if (uval16 == 0)
                UpdateTextBlock(txtDCDefSetupFanStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCDefSetupFanStartDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 426);
            if (uval16 == 0)
                UpdateTextBlock(txtDCDefSetupCompStartDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCDefSetupCompStartDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 427);
            UpdateTextBlock(txtDCDefSetupStatusStopDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 428);
            UpdateTextBlock(txtDCDefSetupFanStopDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            uval16 = CalAddress.mGetConverterAddrToUInt16(data, 429);
            UpdateTextBlock(txtDCDefSetupCompStopDelay, string.Format("{0}{1}", uval16, Res2Str("sec")));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 430);
            if (val16 == -11)
                UpdateTextBlock(txtDCDefSetupHPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCDefSetupHPS, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 431);
            if (val16 == -11)
                UpdateTextBlock(txtDCDefSetupHPC, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCDefSetupHPC, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 432);
            if (val16 == -11)
                UpdateTextBlock(txtDCDefSetupLPS, Res2Str("unused"));
            else
                UpdateTextBlock(txtDCDefSetupLPS, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 433);
            UpdateTextBlock(txtDCDefSetupHPCDev, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            val16 = CalAddress.mGetConverterAddrToInt16(data, 434);
            UpdateTextBlock(txtDCDefSetupLPSDev, string.Format("{0:F1}{1}", val16 * 0.1, "bar"));

            // Register 435 is resolved again because pos last pointed to register 351. These four
            // masks are the ones that gated the water and PHE live readings.
            pos = CalAddress.mGetConverterAddressPos(435);
            UpdateTextBlock(txtSensorSetupUseInlet, ((data[pos + 1] & 1) > 0) ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUseOutlet, ((data[pos + 1] & 2) > 0) ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUsePHEIn, ((data[pos + 1] & 4) > 0) ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupUsePHEOut, ((data[pos + 1] & 8) > 0) ? Res2Str("used") : Res2Str("unused"));

            // Freeze protection uses -501 as its unused marker, so raw 0 is a real "0.0℃"
            // threshold and raw -50 shows "-5.0℃".
            val16 = CalAddress.mGetConverterAddrToInt16(data, 438);
            if (val16 == -501)
                UpdateTextBlock(txtAlarmSetupFreezeProtection, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupFreezeProtection, string.Format("{0:F1}{1}", val16 * 0.1, "℃"));

            // The graph call comes last so it receives every live reading decoded above. flag
            // tells which of the ten sensor values were read in this call; sht, hp and lp are
            // passed regardless, and disabled sensors arrive as 0.
            UpdateRealtimeGraph(wateri, watero, phei, pheo, oa, coili, coilo, compi, compo, drh, sht, hp, lp, flag);
        }
    }
}
