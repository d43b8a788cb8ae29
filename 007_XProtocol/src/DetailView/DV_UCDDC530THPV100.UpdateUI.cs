/*
 * Refreshes one controller's detail view from a raw register snapshot. UpdateUI takes the byte
 * buffer and uses Util.CalAddress to turn each numbered register into a byte position or a 16-bit
 * value. Those bits and numbers become animation states, LED images, text blocks and
 * schedule-model properties. Flags are tested one bit at a time, and analog values are mostly
 * tenths shown with one decimal. Setting codes become Res2Str labels, with zero or certain
 * sentinel values shown as the unused label. A warning bit starts or stops a background thread
 * running RemoteFlicker, guarded by the shared bFlicker and bthFlicker flags, and the raw live
 * readings go to UpdateRealtimeGraph after WndSchedulemodel.UIUpdate.
 */
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using XLanguage;

namespace XProtocol.DetailView {
    /// <summary>
    /// Interaction logic for DV_UCDDC530THPV100.xaml
    /// </summary>
    public partial class DV_UCDDC530THPV100 : BaseDetailView {
        /// <summary>
        /// Called with each new snapshot. Every field shown is read straight from data, so one call
        /// rebuilds the whole view; only the flicker thread and its two flags outlive the call. Bit
        /// tests use (byte &amp; mask) &gt; 0. Because byte &amp; int gives a non-negative int, the
        /// test is true for any set bit in the mask.
        /// </summary>
        public override void UpdateUI(byte[] data) {
            // A null or zero-length buffer returns at once and leaves every control as it was. Any
            // other buffer is indexed directly at the positions that mGetConverterAddressPos and
            // the read helpers use, so it has to cover every register this method reads.
            if (data == null) return;
            if (data.Length == 0) return;
            byte[] b = new byte[2];
            // nTempVal takes the signed readings and nTimeVal the unsigned ones. Both are
            // overwritten field after field, so a value holds only until the next read; the
            // defrost schedule calls further down depend on exactly which read came last.
            short nTempVal;
            short pressureL;
            short pressureH;
            ushort nTimeVal;
            string strTempMsg = string.Empty;
            // These three doubles, together with pressureL and pressureH, keep the raw unscaled
            // readings from registers 222, 223, 231, 232 and 213 until the end of the method,
            // where they go to UpdateRealtimeGraph. The tenths scaling is applied only inside the
            // format strings.
            double crtTempVal = 0;
            double crtHumiVal = 0;
            double crtCurrent = 0;
            // Set in the status-button block from bit 0x10 of the byte at the register 254
            // position. It decides which defrost timer register, which title and which time split
            // are shown.
            bool isDefrost;
            // Index into data for the register being decoded. It is reassigned before most groups,
            // and the warning test later reads whatever value the status-button block left in it.
            int listPos;
            string targetDI08 = string.Empty;
            string targetDI10 = string.Empty;

            // Both data[listPos] and data[listPos + 1] are read for a single register number. Here
            // bit 0x10 of data[listPos] for register 254 gives the first Defrost animation call.
            listPos = Util.CalAddress.mGetConverterAddressPos(254);
            if ((data[listPos] & 0x10) > 0) UpdateAnimation(ani, "Defrost", true); else UpdateAnimation(ani, "Defrost", false); // 順方向制霜
            listPos = Util.CalAddress.mGetConverterAddressPos(207);
            // Defrost gets a second call on every pass, made after the register 254 test. Bit 0x20
            // or 0x40 of the byte after the 207 position passes true, otherwise false. A byte of
            // 0x40 therefore gives true here even when the 254 bit was clear, and 0x00 gives false
            // even when it was set.
            if ((data[listPos + 1] & 0x20) > 0 || (data[listPos + 1] & 0x40) > 0) UpdateAnimation(ani, "Defrost", true);
            else UpdateAnimation(ani, "Defrost", false); // 역방향제상 or 고온제상

            listPos = Util.CalAddress.mGetConverterAddressPos(207);
            // Evaporator is on when any of the three low bits 0x01, 0x02 or 0x04 of the same 207
            // byte is set. A byte of 0x05 turns it on; 0x08 alone does not.
            if ((data[listPos + 1] & 0x01) > 0 || (data[listPos + 1] & 0x02) > 0 || (data[listPos + 1] & 0x04) > 0) UpdateAnimation(ani, "Evaporator", true);
            else UpdateAnimation(ani, "Evaporator", false); // 송풍팬 1~3

            listPos = Util.CalAddress.mGetConverterAddressPos(207);
            // SolenoidValve follows bit 0x08 alone. That same bit also drives the solenoid LED in
            // the output block below.
            if ((data[listPos + 1] & 0x08) > 0) UpdateAnimation(ani, "SolenoidValve", true);
            else UpdateAnimation(ani, "SolenoidValve", false); // 솔레노이드밸브

            listPos = Util.CalAddress.mGetConverterAddressPos(207);
            // Pipe passes true for bit 0x08 or 0x10, so it is on whenever SolenoidValve or
            // Compressor is on. listPos is not changed here, and the compressor test that follows
            // reads the same 207 byte.
            if ((data[listPos + 1] & 0x08) > 0 || (data[listPos + 1] & 0x10) > 0) UpdateAnimation(ani, "Pipe", true);
            else UpdateAnimation(ani, "Pipe", false); // 배관
            // 압축기동작
            if ((data[listPos + 1] & 0x10) > 0) {
                // Bit 0x10 switches Compressor and Condensor together. Condensor then gets another
                // call from the register 208 byte, so it receives two calls on every pass.
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            } else {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }
            listPos = Util.CalAddress.mGetConverterAddressPos(208);
            // Second Condensor call: any of bits 0x02, 0x04 or 0x08 of the byte after the 208
            // position passes true. With a 207 byte of 0x10 and a 208 byte of 0x00, Condensor
            // receives true and then false, in that order.
            if ((data[listPos + 1] & 0x02) > 0 || (data[listPos + 1] & 0x04) > 0 || (data[listPos + 1] & 0x08) > 0)
                UpdateAnimation(ani, "Condensor", true); // 응축팬 1~3
            else UpdateAnimation(ani, "Condensor", false);

            listPos = Util.CalAddress.mGetConverterAddressPos(208);
            // Door follows bit 0x20 of the same 208 byte, which also drives the door LED in the
            // output block.
            if ((data[listPos + 1] & 0x20) > 0) UpdateAnimation(ani, "Door", true);
            else UpdateAnimation(ani, "Door", false); // 도어
            #region DO1X // 송풍덤퍼1, 2, 3, 솔레노이드밸브, 압축기1, 히터1, 제상1, 가습
            // The 207 byte that drove the animations now feeds eight LED images, one per bit from
            // 0x01 to 0x80. SetLEDForSystem gets the byte and the mask for each image, so a byte
            // of 0x11 lights the first blower image and the compressor image.
            listPos = Util.CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[listPos + 1], 0x01, imgOutputAirBlowr1);
            SetLEDForSystem(data[listPos + 1], 0x02, imgOutputAirBlowr2);
            SetLEDForSystem(data[listPos + 1], 0x04, imgOutputAirBlowr3);
            SetLEDForSystem(data[listPos + 1], 0x08, imgOutputSV1);

            SetLEDForSystem(data[listPos + 1], 0x10, imgOutputComp1);
            SetLEDForSystem(data[listPos + 1], 0x20, imgOutputheater1);
            SetLEDForSystem(data[listPos + 1], 0x40, imgOutputDefrost1);
            SetLEDForSystem(data[listPos + 1], 0x80, imgOutputHumi);
            #endregion
            #region DO2X // 제습, 응축팬 1, 2, 3, 도어, 경보, 예비, 예비
            // Outputs from the byte after the 208 position: bits 0x01 to 0x08, 0x20 and 0x40 each
            // drive one image, and no image is passed bit 0x10 or 0x80.
            listPos = Util.CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[listPos + 1], 0x01, imgOutputDehumi);
            SetLEDForSystem(data[listPos + 1], 0x02, imgOutputCondenserpan1);
            SetLEDForSystem(data[listPos + 1], 0x04, imgOutputCondenserpan2);
            SetLEDForSystem(data[listPos + 1], 0x08, imgOutputCondenserpan3);
            SetLEDForSystem(data[listPos + 1], 0x20, imgOutputDoor);
            SetLEDForSystem(data[listPos + 1], 0x40, imgOutputAlarm);
            #endregion
            #region 아날로그
            // Analog readings are signed 16-bit tenths shown with one decimal and a GetUnit
            // suffix. A raw 235 becomes 23.5 and a raw -52 becomes -5.2. This defrost temperature
            // text can be overwritten later in the same pass when AI2 is off.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            UpdateTextBlock(txtDefrosttemper, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.tem)));

            // The current reading goes into crtCurrent, which is kept raw for the graph. The
            // display uses a literal "A" suffix rather than GetUnit, so a raw 123 shows as 12.3A.
            crtCurrent = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            UpdateTextBlock(curCurrent, string.Format("{0:F1}{1}", crtCurrent * 0.1, "A"));

            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            // The four AO values at 215 to 218 are shown as raw integers with the Eunit.per unit
            // and no 0.1 scaling. A raw 75 shows as 75 followed by that unit.
            UpdateTextBlock(txtAO1, string.Format("{0}{1}", nTempVal, GetUnit(DV_UCDDC530THPV100.Eunit.per)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            UpdateTextBlock(txtAO2, string.Format("{0}{1}", nTempVal, GetUnit(DV_UCDDC530THPV100.Eunit.per)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            UpdateTextBlock(txtAO3, string.Format("{0}{1}", nTempVal, GetUnit(DV_UCDDC530THPV100.Eunit.per)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            UpdateTextBlock(txtAO4, string.Format("{0}{1}", nTempVal, GetUnit(DV_UCDDC530THPV100.Eunit.per)));

            // Current temperature and humidity are read into the doubles kept for the graph. Only
            // the displayed strings are multiplied by 0.1.
            crtTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            UpdateTextBlock(curTemper, string.Format("{0:F1}{1}", crtTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.tem)));
            crtHumiVal = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            UpdateTextBlock(curHumi, string.Format("{0:F1}{1}", crtHumiVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.per)));
            // Low and high pressure from registers 231 and 232 are shown in tenths with a literal
            // "K" suffix, each in its own text block.
            pressureL = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            UpdateTextBlock(txtCurrentlowpressure, string.Format("{0:F1}{1}", pressureL * 0.1, "K"));
            pressureH = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            UpdateTextBlock(txtVcurrenthighpressure, string.Format("{0:F1}{1}", pressureH * 0.1, "K"));
            // The same two registers are read again into the same variables, so the combined
            // low/high text always matches the separate fields. Raw values 125 and 180 give
            // 12.5K/18.0K. These unscaled values are the ones passed to the graph at the end.
            pressureL = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            pressureH = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            UpdateTextBlock(curLowHighPressure, string.Format("{0:F1}{1}", pressureL * 0.1, "K") + "/" + string.Format("{0:F1}{1}", pressureH * 0.1, "K"));
            // Register 233 uses the same tenths-plus-K format as the pressures.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
            UpdateTextBlock(txtCurrenthydraulic, string.Format("{0:F1}{1}", nTempVal * 0.1, "K"));
            #endregion
            #region 상태버튼
            // Status flags at register 254. The byte after listPos holds power (0x02) and the four
            // states sent to SetHVACState (0x04 to 0x20). data[listPos] holds bit 0x10, the same
            // bit used for the first Defrost animation call.
            listPos = Util.CalAddress.mGetConverterAddressPos(254);
            // SetImagePowerButton and SetImageDefrostButton each take a byte and a mask, matching
            // the pattern of the LED helpers; each reads a different byte of this register.
            SetImagePowerButton(imgPower, data[listPos + 1], 0x02);
            SetImageDefrostButton(imgForcedDefrost, data[listPos], 0x10);
            if ((data[listPos + 1] & 0x04) > 0) SetHVACState(bdCooing, true); else SetHVACState(bdCooing, false);
            if ((data[listPos + 1] & 0x08) > 0) SetHVACState(bdHeating, true); else SetHVACState(bdHeating, false);
            if ((data[listPos + 1] & 0x10) > 0) SetHVACState(bdHumid, true); else SetHVACState(bdHumid, false);
            if ((data[listPos + 1] & 0x20) > 0) SetHVACState(bdDehumid, true); else SetHVACState(bdDehumid, false);
            // isDefrost copies the forced-defrost bit, so the timer section below and the defrost
            // button image always agree within one pass.
            if ((data[listPos] & 0x10) > 0) isDefrost = true; else isDefrost = false;
            #endregion
            #region 제상 및 운전시간
            // 제상 및 운전시간
            // 현재 제상 운전이면
            if (isDefrost) {
                // While defrosting, register 230 is read as an unsigned count under the minute and
                // second labels. Values of 60 or more are split with / and %, so 125 shows 2 with
                // the minute label and 5 with the second label, while 45 shows just 45 with the
                // second label.
                nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 230);
                UpdateTextBlock(txtDefrostReadyTimeTitle, Res2Str("remain_time_defrost_stop"));
                if (nTimeVal >= 60) {
                    UpdateTextBlock(txtDefrostReadyTime, string.Format("{0}" + Res2Str("minute") + "{1}" + Res2Str("sec"), nTimeVal / 60, nTimeVal % 60));
                } else {
                    UpdateTextBlock(txtDefrostReadyTime, string.Format("{0}" + Res2Str("sec"), nTimeVal));
                }
            }
            // 미운전 상태이면
            else {
                // Otherwise register 229 is shown under a different title and split into the hour
                // and minute labels the same way. 150 becomes 2 hours and 30 minutes; 59 stays 59
                // minutes.
                nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
                UpdateTextBlock(txtDefrostReadyTimeTitle, Res2Str("defrost_start_remain_time"));
                if (nTimeVal >= 60) {
                    UpdateTextBlock(txtDefrostReadyTime, string.Format("{0}" + Res2Str("hours") + "{1}" + Res2Str("minute"), nTimeVal / 60, nTimeVal % 60));
                } else {
                    UpdateTextBlock(txtDefrostReadyTime, string.Format("{0}" + Res2Str("minute"), nTimeVal));
                }
            }
            #endregion
            #region 255
            // Warning 정보
            if ((data[listPos] & 0x80) > 0) {
                // A new background thread running RemoteFlicker is started only when none exists
                // or the previous one has ended, so repeated warning snapshots do not pile up
                // threads. Both flags are set before Start, and IsBackground lets the process exit
                // without waiting for this thread.
                if (thFlicker == null || thFlicker.IsAlive == false) {
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new System.Threading.Thread(RemoteFlicker);
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            } else {
                // When the bit is clear, the remote indicator is hidden through
                // RemoteVisibility(false) and both flags are cleared first. Join(500) then blocks
                // the caller for at most half a second, and the method carries on whether or not
                // the thread has ended.
                RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;
                if (thFlicker != null && thFlicker.IsAlive == true) { thFlicker.Join(500); }
            }
            // Warning LEDs for register 255. The byte after listPos covers bits 0x01, 0x02, 0x04
            // and 0x10 to 0x80, and data[listPos] covers all eight bits. SetLEDForWarning gets the
            // byte and the mask for each image.
            listPos = Util.CalAddress.mGetConverterAddressPos(255);
            SetLEDForWarning(data[listPos + 1], 0x01, imgWarnConTemp);
            SetLEDForWarning(data[listPos + 1], 0x02, imgWarnDefrostTemp);
            SetLEDForWarning(data[listPos + 1], 0x04, imgWarnCurrent);
            SetLEDForWarning(data[listPos + 1], 0x10, imgWarnTHSensorComm);
            SetLEDForWarning(data[listPos + 1], 0x20, imgWarnAirBlow1);
            SetLEDForWarning(data[listPos + 1], 0x40, imgWarnAirBlow2);
            SetLEDForWarning(data[listPos + 1], 0x80, imgWarnAirBlow3);

            SetLEDForWarning(data[listPos], 0x01, imgWarnComp);
            SetLEDForWarning(data[listPos], 0x02, imgWarnLP);
            SetLEDForWarning(data[listPos], 0x04, imgWarnHP);
            SetLEDForWarning(data[listPos], 0x08, imgWarnOP);
            SetLEDForWarning(data[listPos], 0x10, imgWarnOvercoolingdishes);
            SetLEDForWarning(data[listPos], 0x20, imgWarnRP);
            SetLEDForWarning(data[listPos], 0x40, imgWarnCondenserpan1);
            SetLEDForWarning(data[listPos], 0x80, imgWarnCondenserpan2);

            // Register 256 continues the warnings: all eight bits of the byte after listPos, then
            // bits 0x01 to 0x40 of data[listPos] for the pressure-sensor images.
            listPos = Util.CalAddress.mGetConverterAddressPos(256);
            SetLEDForWarning(data[listPos + 1], 0x01, imgWarnCondenserpan3);
            SetLEDForWarning(data[listPos + 1], 0x02, imgWarnLpunstable);
            SetLEDForWarning(data[listPos + 1], 0x04, imgWarnInt);
            SetLEDForWarning(data[listPos + 1], 0x08, imgWarnLowTemp);
            SetLEDForWarning(data[listPos + 1], 0x10, imgWarnHighTemp);
            SetLEDForWarning(data[listPos + 1], 0x20, imgWarnLowHumi);
            SetLEDForWarning(data[listPos + 1], 0x40, imgWarnHighHumi);
            SetLEDForWarning(data[listPos + 1], 0x80, imgWarnThsensor);

            SetLEDForWarning(data[listPos], 0x01, imgWarnPressuresensor1);
            SetLEDForWarning(data[listPos], 0x02, imgWarnPressuresensor1comm);
            SetLEDForWarning(data[listPos], 0x04, imgWarnPressuresensor2);
            SetLEDForWarning(data[listPos], 0x08, imgWarnPressuresensor2comm);
            SetLEDForWarning(data[listPos], 0x10, imgWarnSensorlowpressure);
            SetLEDForWarning(data[listPos], 0x20, imgWarnSensorhighpressure);
            SetLEDForWarning(data[listPos], 0x40, imgWarnSensorhydraulics);
            #endregion
            #region 266
            // Setpoints and deviations at 259 to 264 use the same one-decimal tenths format as the
            // live readings. Temperature entries take Eunit.tem and humidity entries take
            // Eunit.per.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.tem)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.tem)));
            // A heating deviation of exactly 0 shows the unused label. Any other value, negative
            // ones included, is scaled, so -15 shows as -1.5.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            if (nTempVal == 0) UpdateTextBlock(txtSetupHeatingDeviation, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.tem)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            UpdateTextBlock(txtSetupHumi, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.per)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.per)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.per)));

            // Registers 358 and 359 are read here, between 264 and 265, and shown in tenths with
            // Eunit.high_pressure.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            UpdateTextBlock(txtSetupHp, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.high_pressure)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            UpdateTextBlock(txtSetupHpdev, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.high_pressure)));


            // The air blow proportion at 265 is a raw integer with the Eunit.per unit and no
            // scaling.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 265);
            UpdateTextBlock(txtSetupAirBlowProp, string.Format("{0}{1}", nTempVal, GetUnit(DV_UCDDC530THPV100.Eunit.per)));
            // The delays at 267 to 273 are unsigned, so <= 0 only ever matches 0, which shows the
            // unused label. A value of 30 shows as 30 with Eunit.sec.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            if (nTimeVal <= 0) UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            if (nTimeVal <= 0) UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            if (nTimeVal <= 0) UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            if (nTimeVal <= 0) UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            if (nTimeVal <= 0) UpdateTextBlock(txtSetupHumiDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHumiDelay, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 272);
            if (nTimeVal <= 0) UpdateTextBlock(txtSetupDehumiDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDehumiDelay, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 273);
            if (nTimeVal <= 0) UpdateTextBlock(txtSetupCompDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCompDelay, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            // At pump-down register 274, a zero means something different for one protocol: when
            // controller.ProtocolKey equals the literal key it shows "LP", and every other
            // protocol shows the unused label. Non-zero values show seconds in all cases.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            if (nTimeVal <= 0) {
                if (controller.ProtocolKey == "UCDDC530PREMIUMV111001") UpdateTextBlock(txtSetupPumpDown, "LP");
                else UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            } else UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            // Register 275 decides the control-specification text and, just below, humidity
            // visibility. The text shows the used label for any non-zero value.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 275);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupControlSpecification, Res2Str("unused"));
            else UpdateTextBlock(txtSetupControlSpecification, Res2Str("used"));
            // 습도 사용
            if(nTimeVal == 1) {
                // Only a value of exactly 1 shows the KeyValue2 panel and the schedule humidity
                // controls and sets WndSchedulemodel.ShowHumi. A value of 2 shows the used label
                // above yet still hides all of these.
                ValuesVisibilityControlValuesPanel(KeyValue2, true);

                ShowControl(titleScheduleCurSetHumi, true);
                ShowControl(txtScheduleCurSetHumi, true);
                // Schedule 화면 갱신
                // 습도 제어 보이기
                WndSchedulemodel.ShowHumi = true;
            } else {
                // Every value other than 1, including 0, hides the humidity panel and both
                // schedule humidity controls and clears ShowHumi. The schedule model therefore
                // stays in step with the visible controls.
                ValuesVisibilityControlValuesPanel(KeyValue2, false);
                ShowControl(titleScheduleCurSetHumi, false);
                ShowControl(txtScheduleCurSetHumi, false);
                // 습도 제어 숨기기
                WndSchedulemodel.ShowHumi = false;
            }
            // Sensor codes are mapped to literal, untranslated strings: 0 and 1 get fixed names
            // and every other code shows "unknown".
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 276);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupControlSensor, "STH-CR5N");
            else if (nTimeVal == 1) UpdateTextBlock(txtSetupControlSensor, "AI");
            else UpdateTextBlock(txtSetupControlSensor, "unknown");

            // The blower count at 277 is shown with the Res2Str "versus" label when the language
            // is Korean. Otherwise English text is built, using singular "Air blower" only for
            // exactly 1, so 0 or 3 get "Air blowers".
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 277);
            if (XLang.Instance.IsKorean) UpdateTextBlock(txtSetupAirBlowControl, string.Format("{0}{1}", nTimeVal, Res2Str("versus")));
            else {
                if (nTimeVal == 1) UpdateTextBlock(txtSetupAirBlowControl, string.Format("{0} {1}", nTimeVal, "Air blower"));
                else UpdateTextBlock(txtSetupAirBlowControl, string.Format("{0} {1}", nTimeVal, "Air blowers"));
            }
            // Air blow types 0 to 2 map to localized labels; any other code shows the literal
            // "unknown".
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupAirBlowType, Res2Str("always"));
            else if (nTimeVal == 1) UpdateTextBlock(txtSetupAirBlowType, Res2Str("interlock2"));
            else if (nTimeVal == 2) UpdateTextBlock(txtSetupAirBlowType, Res2Str("cycle"));
            else UpdateTextBlock(txtSetupAirBlowType, "unknown");
            // Cycle run and stop times at 279 and 280 are unsigned whole counts shown with
            // Eunit.min.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            UpdateTextBlock(txtSetupAirBlowCycleRun, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.min)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            UpdateTextBlock(txtSetupAirBlowCycleStop, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.min)));
            // Each DI mapping local starts as string.Empty on every call. A code other than 0 or 1
            // leaves it empty, and the text block is then set to an empty string.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);
            if (nTimeVal == 0) targetDI08 = Res2Str("supercooling");
            else if (nTimeVal == 1) targetDI08 = Res2Str("defrost");
            UpdateTextBlock(txtSetupDI08Type, targetDI08);
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 282);
            if (nTimeVal == 0) targetDI10 = Res2Str("remote_stop");
            else if (nTimeVal == 1) targetDI10 = Res2Str("door");
            UpdateTextBlock(txtSetupDI10Type, targetDI10);
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 283);
            // Unlike its neighbours, the dehumidify type has no else branch. Codes other than 0
            // and 1 make no UpdateTextBlock call, so the block keeps the text from the previous
            // pass.
            if (nTimeVal == 0) UpdateTextBlock(txtSetupDehumiType, Res2Str("cooling"));
            else if (nTimeVal == 1) UpdateTextBlock(txtSetupDehumiType, Res2Str("dehumi_output"));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 284);
            // Defrost type codes 0 to 3 map to the unused, natural, heater and hotgas labels;
            // anything else shows the literal "unknown".
            if (nTimeVal == 0) UpdateTextBlock(txtSetupDefrostType, Res2Str("unused"));
            else if (nTimeVal == 1) UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (nTimeVal == 2) UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if (nTimeVal == 3) UpdateTextBlock(txtSetupDefrostType, Res2Str("hotgas"));
            else UpdateTextBlock(txtSetupDefrostType, "unknown");
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 285);
            // Start-condition codes 0 to 5 each map to a label. Code 2 joins the cycle and temper
            // labels with no separator.
            if (nTimeVal == 0) UpdateTextBlock(txtDefrostStartCondition, Res2Str("cycle"));
            else if (nTimeVal == 1) UpdateTextBlock(txtDefrostStartCondition, Res2Str("time"));
            else if (nTimeVal == 2) UpdateTextBlock(txtDefrostStartCondition, Res2Str("cycle") + Res2Str("temper"));
            else if (nTimeVal == 3) UpdateTextBlock(txtDefrostStartCondition, Res2Str("hotgas"));
            else if (nTimeVal == 4) UpdateTextBlock(txtDefrostStartCondition, Res2Str("input"));
            else if (nTimeVal == 5) UpdateTextBlock(txtDefrostStartCondition, Res2Str("comp_run_time"));
            else UpdateTextBlock(txtDefrostStartCondition, "unknown");
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 286);
            // End-condition codes 0 to 2 map to time, temper and time_temp; other codes show
            // "unknown".
            if (nTimeVal == 0) UpdateTextBlock(txtDefrostEndCondition, Res2Str("time"));
            else if (nTimeVal == 1) UpdateTextBlock(txtDefrostEndCondition, Res2Str("temper"));
            else if (nTimeVal == 2) UpdateTextBlock(txtDefrostEndCondition, Res2Str("time_temp"));
            else UpdateTextBlock(txtDefrostEndCondition, "unknown");
            // The start cycle at 287 is a whole count followed by a space and Eunit.hours.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 287);
            UpdateTextBlock(txtDefrostStartCycle, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.hours)));
            // Unlike most tenths fields this format has no F1, so the decimal is dropped when it
            // is zero: a raw 50 shows as 5 rather than 5.0. A space separates the value from the
            // unit.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 288);
            UpdateTextBlock(txtDefrostStartTemp, string.Format("{0} {1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.tem)));
            // nTimeVal now holds register 289, and nothing reassigns it before the defrost
            // schedule calls below, which all receive this value as their last argument.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 289);
            UpdateTextBlock(txtDefrostStartTimeLevel, string.Format("{0} {1}", nTimeVal, Res2Str("step_2")));
            // 제상 스케줄
            // 현재 시간
            if (defrostScheduleWnd != null) {
                // SetCurrentTime takes only the low bytes of registers 200 and 201, as returned by
                // mGetConverterAddrToLowByte.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 200),
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 201)
                );
                // 제상 1
                listPos = Util.CalAddress.mGetConverterAddressPos(290);
                // Each of the ten defrost entries passes its index, both bytes of its register
                // (entry k reads register 289 + k, so entry 4 reads 293) and the register 289
                // value still held in nTimeVal.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[listPos], data[listPos + 1], nTimeVal);
                // 제상 2
                listPos = Util.CalAddress.mGetConverterAddressPos(291);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[listPos], data[listPos + 1], nTimeVal);
                // 제상 3
                listPos = Util.CalAddress.mGetConverterAddressPos(292);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[listPos], data[listPos + 1], nTimeVal);
                // 제상 4
                listPos = Util.CalAddress.mGetConverterAddressPos(293);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[listPos], data[listPos + 1], nTimeVal);
                // 제상 5
                listPos = Util.CalAddress.mGetConverterAddressPos(294);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[listPos], data[listPos + 1], nTimeVal);
                // 제상 6
                listPos = Util.CalAddress.mGetConverterAddressPos(295);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[listPos], data[listPos + 1], nTimeVal);
                // 제상 7
                listPos = Util.CalAddress.mGetConverterAddressPos(296);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[listPos], data[listPos + 1], nTimeVal);
                // 제상 8
                listPos = Util.CalAddress.mGetConverterAddressPos(297);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[listPos], data[listPos + 1], nTimeVal);
                // 제상 9
                listPos = Util.CalAddress.mGetConverterAddressPos(298);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[listPos], data[listPos + 1], nTimeVal);
                // 제상 10
                listPos = Util.CalAddress.mGetConverterAddressPos(299);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[listPos], data[listPos + 1], nTimeVal);
            }
            // Defrost operation time at 300 is an unsigned whole count followed by a space and
            // Eunit.min.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 300);
            UpdateTextBlock(txtDefrostOperTime, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.min)));
            // The end temperature uses the same format without F1 as the start temperature, so a
            // raw -20 shows as -2.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 301);
            UpdateTextBlock(txtDefrostEndTemp, string.Format("{0} {1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.tem)));
            // The air blow, cooling and high-temperature delays at 302 to 304 show the unused
            // label for 0, and otherwise a value, a space and Eunit.sec.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 302);
            if (nTimeVal == 0) UpdateTextBlock(txtDefrostAirBlowDelay, Res2Str("unused"));
            else UpdateTextBlock(txtDefrostAirBlowDelay, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 303);
            if (nTimeVal == 0) UpdateTextBlock(txtDefrostCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtDefrostCoolingDelay, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            if (nTimeVal == 0) UpdateTextBlock(txtDefrostHighTempDelay, Res2Str("unused"));
            else UpdateTextBlock(txtDefrostHighTempDelay, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            // The STH_CR5N field shows only used or unused: any non-zero value counts as used.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupSTH_CR5N, Res2Str("unused"));
            else UpdateTextBlock(txtSetupSTH_CR5N, Res2Str("used"));
            // Input-use flags at register 306 are read from the byte after listPos: 0x01 for AI1,
            // 0x02 for AI2 and 0x04 for AI3.
            listPos = Util.CalAddress.mGetConverterAddressPos(306);
            if ((data[listPos + 1] & 0x01) > 0) UpdateTextBlock(txtSetupAI1, Res2Str("used"));
            else UpdateTextBlock(txtSetupAI1, Res2Str("unused"));
            if ((data[listPos + 1] & 0x02) > 0) {
                UpdateTextBlock(txtSetupAI2, Res2Str("used"));
            }
            else {
                // When bit 0x02 is clear, the defrost temperature readout already filled from
                // register 212 earlier in this pass is overwritten with the unused label. That
                // reading is therefore never shown while AI2 is off.
                UpdateTextBlock(txtSetupAI2, Res2Str("unused"));
                UpdateTextBlock(txtDefrosttemper, Res2Str("unused"));
            }
            // AI3 also toggles the KeyValue4 panel, just as register 275 toggles KeyValue2.
            if ((data[listPos + 1] & 0x04) > 0) {
                UpdateTextBlock(txtSetupAI3, Res2Str("used"));
                ValuesVisibilityControlValuesPanel(KeyValue4, true);
            }
            else {
                UpdateTextBlock(txtSetupAI3, Res2Str("unused"));
                ValuesVisibilityControlValuesPanel(KeyValue4, false);
            }
            // Calibration offsets at 307, 308, 309, 311 and 312 are signed tenths with one
            // decimal. AI3 uses Eunit.current, the two STH values use Eunit.tem and Eunit.per, and
            // register 310 is not read.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 307);
            UpdateTextBlock(txtSetupAI1Cal, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.tem)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 308);
            UpdateTextBlock(txtSetupAI2Cal, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.tem)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 309);
            UpdateTextBlock(txtSetupAI3Cal, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.current)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            UpdateTextBlock(txtSetupSTH_TempCal, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.tem)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            UpdateTextBlock(txtSetupSTH_HumiCal, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.per)));
            // 313~320 AO
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 313);
            UpdateTextBlock(txtSetupAO1Type, GetAOType(nTimeVal));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
            UpdateTextBlock(txtSetupAO2Type, GetAOType(nTimeVal));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
            UpdateTextBlock(txtSetupAO3Type, GetAOType(nTimeVal));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(txtSetupAO4Type, GetAOType(nTimeVal));
            // AO calibrations at 317 to 320 are signed raw integers with Eunit.per and no scaling,
            // so a raw -5 shows as -5 followed by that unit.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 317);
            UpdateTextBlock(txtSetupAO1Cal, string.Format("{0}{1}", nTempVal, GetUnit(DV_UCDDC530THPV100.Eunit.per)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 318);
            UpdateTextBlock(txtSetupAO2Cal, string.Format("{0}{1}", nTempVal, GetUnit(DV_UCDDC530THPV100.Eunit.per)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 319);
            UpdateTextBlock(txtSetupAO3Cal, string.Format("{0}{1}", nTempVal, GetUnit(DV_UCDDC530THPV100.Eunit.per)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            UpdateTextBlock(txtSetupAO4Cal, string.Format("{0}{1}", nTempVal, GetUnit(DV_UCDDC530THPV100.Eunit.per)));

            // Recording limits at 321 to 324 use one-decimal tenths: the first two are temperature
            // with Eunit.tem, the last two humidity with Eunit.per.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            UpdateTextBlock(txtSetupRecordTempLowerLimit, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.tem)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            UpdateTextBlock(txtSetupRecordTempUpperLimit, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.tem)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            UpdateTextBlock(txtSetupRecordHumiLowerLimit, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.per)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 324);
            UpdateTextBlock(txtSetupRecordHumiUpperLimit, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.per)));
            #region 325-333
            // Contact types for register 325: a set bit shows "N.C" and a clear bit "N.O". Eight
            // inputs come from the byte after listPos and five from bits 0x01 to 0x10 of
            // data[listPos]. A first byte of 0x21 marks AirBlow1 and HP1 as N.C.
            listPos = Util.CalAddress.mGetConverterAddressPos(325);
            strTempMsg = (data[listPos + 1] & 0x01) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIContactAirBlow1, strTempMsg);
            strTempMsg = (data[listPos + 1] & 0x02) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIContactAirBlow2, strTempMsg);
            strTempMsg = (data[listPos + 1] & 0x04) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIContactAirBlow3, strTempMsg);
            strTempMsg = (data[listPos + 1] & 0x08) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIContactComp1, strTempMsg);
            strTempMsg = (data[listPos + 1] & 0x10) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIContactLP1, strTempMsg);
            strTempMsg = (data[listPos + 1] & 0x20) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIContactHP1, strTempMsg);
            strTempMsg = (data[listPos + 1] & 0x40) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIContactOP, strTempMsg);
            strTempMsg = (data[listPos + 1] & 0x80) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIContactOverCooling, strTempMsg);
            strTempMsg = (data[listPos] & 0x01) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIContactRP, strTempMsg);
            strTempMsg = (data[listPos] & 0x02) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIContactRemote, strTempMsg);
            strTempMsg = (data[listPos] & 0x04) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIContactCondenserpan1, strTempMsg);
            strTempMsg = (data[listPos] & 0x08) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIContactCondenserpan2, strTempMsg);
            strTempMsg = (data[listPos] & 0x10) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIContactCondenserpan3, strTempMsg);
            // Per-input times follow at 326 to 338, in the same order as the contact bits, so
            // AirBlow1 is 326 and Condenserpan3 is 338. A value of 0 shows the unused label.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 326);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupDITimeAirBlow1, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeAirBlow1, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 327);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupDITimeAirBlow2, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeAirBlow2, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 328);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupDITimeAirBlow3, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeAirBlow3, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 329);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupDITimeComp1, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeComp1, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 330);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupDITimeLP1, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeLP1, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 331);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupDITimeHP1, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeHP1, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 332);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupDITimeOP, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeOP, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 333);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupDITimeOverCooling, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeOverCooling, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 334);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupDITimeRP, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeRP, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 335);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupDITimeRemote, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeRemote, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 336);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupCondenserpan1, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCondenserpan1, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 337);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupCondenserpan2, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCondenserpan2, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 338);
            if (nTimeVal == 0) UpdateTextBlock(txtSetupCondenserpan3, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCondenserpan3, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            // For the low and high temperature alarms at 339 and 340, the exact value -401 shows
            // the unused label. Any other value is tenths, so -400 shows as -40.0.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 339);
            strTempMsg = (nTempVal == -401) ? Res2Str("unused") : string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.tem));
            UpdateTextBlock(txtSetupLowTemper, strTempMsg);
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 340);
            strTempMsg = (nTempVal == -401) ? Res2Str("unused") : string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.tem));
            UpdateTextBlock(txtSetupHighTemper, strTempMsg);
            // The humidity alarms at 341 and 342 use 0 rather than -401 to mean unused.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 341);
            strTempMsg = (nTempVal == 0) ? Res2Str("unused") : string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.per));
            UpdateTextBlock(txtSetupLowHumi, strTempMsg);
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 342);
            strTempMsg = (nTempVal == 0) ? Res2Str("unused") : string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.per));
            UpdateTextBlock(txtSetupHighHumi, strTempMsg);
            // The LP unstable setting at 343 is an unsigned count with Eunit.count; 0 shows the
            // unused label.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 343);
            strTempMsg = (nTimeVal == 0) ? Res2Str("unused") : string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.count));
            UpdateTextBlock(txtSetuppLPUnstable, strTempMsg);
            #endregion
            #region 축적되는 시간
            // Accumulated run times at 344 to 354 are unsigned 16-bit counts shown with
            // Eunit.hours, so each can display from 0 to 65535.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 344);
            UpdateTextBlock(txtAirblow1AccumTime, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.hours)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 345);
            UpdateTextBlock(txtAirblow2AccumTime, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.hours)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 346);
            UpdateTextBlock(txtAirblow3AccumTime, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.hours)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 347);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.hours)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 348);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.hours)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 349);
            UpdateTextBlock(txtDefrost1AccumTime, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.hours)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 350);
            UpdateTextBlock(txtCondenserpan1, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.hours)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 351);
            UpdateTextBlock(txtCondenserpan2, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.hours)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 352);
            UpdateTextBlock(txtCondenserpan3, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.hours)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 353);
            UpdateTextBlock(txtHumiAccumTime, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.hours)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 354);
            UpdateTextBlock(txtDehumiAccumTime, string.Format("{0}{1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.hours)));
            #endregion
            // 스케줄락
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            UpdateTextBlock(txtScheduleCurSetTemp, string.Format("{0:F1}℃", (nTempVal * 0.1)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            UpdateTextBlock(txtScheduleCurSetHumi, string.Format("{0:F1}%", (nTempVal * 0.1)));
            // The current step number is followed by the step_2 label, the same label used for the
            // defrost start time level.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            UpdateTextBlock(txtScheduleCurStep, string.Format("{0}{1}", nTimeVal, Res2Str("step_2")));
            // Step progress at 238 is in minutes and split like the defrost-start timer: 75
            // becomes 1 hour and 15 minutes, while 40 stays 40 minutes.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            if (nTimeVal >= 60) UpdateTextBlock(txtScheduleCurStepProgressTime, string.Format("{0}{1}{2}{3}", nTimeVal / 60, Res2Str("hours"), nTimeVal % 60, Res2Str("minute")));
            else UpdateTextBlock(txtScheduleCurStepProgressTime, string.Format("{0}{1}", nTimeVal, Res2Str("minute")));
            // The schedule-use label is computed once and written both to
            // WndSchedulemodel.UseSchedule and to txtUseSchedule, so the two always agree.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 360);
            if (nTimeVal == 0) strTempMsg = Res2Str("unused");
            else strTempMsg = Res2Str("used");
            WndSchedulemodel.UseSchedule = strTempMsg;
            UpdateTextBlock(txtUseSchedule, strTempMsg);
            // The step setting at 361 goes only to the schedule model, formatted like the current
            // step.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 361);
            WndSchedulemodel.SetStep = string.Format("{0}{1}", nTimeVal, Res2Str("step_2"));
            // The finish action at 362 is stop2 for 0 and normal_run for any other value.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 362);
            if (nTimeVal == 0) strTempMsg = Res2Str("stop2");
            else strTempMsg = Res2Str("normal_run");
            WndSchedulemodel.SetFinish = strTempMsg;
            // Ten schedule steps follow, each taking three consecutive registers for run time,
            // temperature and humidity. Step k starts at 363 + 3 × (k − 1), so step 4 reads 372,
            // 373 and 374, and step 10 ends at 392.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 363);
            WndSchedulemodel.SetRunTime01 = string.Format("{0}{1}", nTimeVal, Res2Str("hours"));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            WndSchedulemodel.SetTemp01 = string.Format("{0:F1}℃", (nTempVal * 0.1));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            WndSchedulemodel.SetHumi01 = string.Format("{0:F1}%", (nTempVal * 0.1));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 366);
            WndSchedulemodel.SetRunTime02 = string.Format("{0}{1}", nTimeVal, Res2Str("hours"));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            WndSchedulemodel.SetTemp02 = string.Format("{0:F1}℃", (nTempVal * 0.1));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            WndSchedulemodel.SetHumi02 = string.Format("{0:F1}%", (nTempVal * 0.1));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 369);
            WndSchedulemodel.SetRunTime03 = string.Format("{0}{1}", nTimeVal, Res2Str("hours"));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
            WndSchedulemodel.SetTemp03 = string.Format("{0:F1}℃", (nTempVal * 0.1));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            WndSchedulemodel.SetHumi03 = string.Format("{0:F1}%", (nTempVal * 0.1));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 372);
            WndSchedulemodel.SetRunTime04 = string.Format("{0}{1}", nTimeVal, Res2Str("hours"));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 373);
            WndSchedulemodel.SetTemp04 = string.Format("{0:F1}℃", (nTempVal * 0.1));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 374);
            WndSchedulemodel.SetHumi04 = string.Format("{0:F1}%", (nTempVal * 0.1));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 375);
            WndSchedulemodel.SetRunTime05 = string.Format("{0}{1}", nTimeVal, Res2Str("hours"));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 376);
            WndSchedulemodel.SetTemp05 = string.Format("{0:F1}℃", (nTempVal * 0.1));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 377);
            WndSchedulemodel.SetHumi05 = string.Format("{0:F1}%", (nTempVal * 0.1));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 378);
            WndSchedulemodel.SetRunTime06 = string.Format("{0}{1}", nTimeVal, Res2Str("hours"));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 379);
            WndSchedulemodel.SetTemp06 = string.Format("{0:F1}℃", (nTempVal * 0.1));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 380);
            WndSchedulemodel.SetHumi06 = string.Format("{0:F1}%", (nTempVal * 0.1));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 381);
            WndSchedulemodel.SetRunTime07 = string.Format("{0}{1}", nTimeVal, Res2Str("hours"));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 382);
            WndSchedulemodel.SetTemp07 = string.Format("{0:F1}℃", (nTempVal * 0.1));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 383);
            WndSchedulemodel.SetHumi07 = string.Format("{0:F1}%", (nTempVal * 0.1));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 384);
            WndSchedulemodel.SetRunTime08 = string.Format("{0}{1}", nTimeVal, Res2Str("hours"));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 385);
            WndSchedulemodel.SetTemp08 = string.Format("{0:F1}℃", (nTempVal * 0.1));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 386);
            WndSchedulemodel.SetHumi08 = string.Format("{0:F1}%", (nTempVal * 0.1));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 387);
            WndSchedulemodel.SetRunTime09 = string.Format("{0}{1}", nTimeVal, Res2Str("hours"));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 388);
            WndSchedulemodel.SetTemp09 = string.Format("{0:F1}℃", (nTempVal * 0.1));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 389);
            WndSchedulemodel.SetHumi09 = string.Format("{0:F1}%", (nTempVal * 0.1));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 390);
            WndSchedulemodel.SetRunTime10 = string.Format("{0}{1}", nTimeVal, Res2Str("hours"));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 391);
            WndSchedulemodel.SetTemp10 = string.Format("{0:F1}℃", (nTempVal * 0.1));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 392);
            WndSchedulemodel.SetHumi10 = string.Format("{0:F1}%", (nTempVal * 0.1));

            // Pump-down pressure at 393 is shown in tenths with Eunit.high_pressure, alongside the
            // pump-down time read earlier from 274.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 393);
            UpdateTextBlock(txtSetupPumpDownPressure, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.high_pressure)));
            // The DI3 type at 394 shows the localized blast3 label for 0 and the literal "INT" for
            // any other value.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 394);
            if (nTimeVal == 0) strTempMsg = Res2Str("blast3");
            else strTempMsg = "INT";
            UpdateTextBlock(txtSetupDI3Type, strTempMsg);

            // The condenser fan step at 404 shows the unused label for 0, otherwise the count
            // followed by the step label.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 404);
            strTempMsg = (nTimeVal == 0) ? Res2Str("unused") : string.Format("{0}{1}", nTimeVal, Res2Str("step"));
            UpdateTextBlock(txtSetuPcondenserfanstep, strTempMsg);

            // Fan alternation at 405 maps 0 to the sequencial label and every other value to
            // switching.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 405);
            if (nTimeVal == 0) strTempMsg = Res2Str("sequencial");
            else strTempMsg = Res2Str("switching");
            UpdateTextBlock(txtSetupCondensationfanalternation, strTempMsg);

            // Pressure sensor use comes from bits 0x01 and 0x02 of the byte after the register 403
            // position.
            listPos = Util.CalAddress.mGetConverterAddressPos(403);
            if ((data[listPos + 1] & 0x01) > 0) UpdateTextBlock(txtSetupPressuresensor1, Res2Str("used"));
            else UpdateTextBlock(txtSetupPressuresensor1, Res2Str("unused"));
            if ((data[listPos + 1] & 0x02) > 0) UpdateTextBlock(txtSetupPressuresensor2, Res2Str("used"));
            else UpdateTextBlock(txtSetupPressuresensor2, Res2Str("unused"));

            // Current limits at 395 and 396 are tenths with one decimal and Eunit.current.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 395);
            UpdateTextBlock(txtSetupCurrentlowerlimit, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.current)));
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 396);
            UpdateTextBlock(txtSetupCurrentupperlimit, string.Format("{0:F1}{1}", nTempVal * 0.1, GetUnit(DV_UCDDC530THPV100.Eunit.current)));
            // The LP, HP and OP setpoints sit at the odd registers 397, 399 and 401, with their
            // delays at 398, 400 and 402. The setpoints are raw integers with Eunit.high_pressure,
            // and the exact value -11 shows the unused label.
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 397);
            strTempMsg = (nTempVal == -11) ? Res2Str("unused") : string.Format("{0}{1}", nTempVal, GetUnit(DV_UCDDC530THPV100.Eunit.high_pressure));
            UpdateTextBlock(txtSetupLP, strTempMsg);
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 399);
            strTempMsg = (nTempVal == -11) ? Res2Str("unused") : string.Format("{0}{1}", nTempVal, GetUnit(DV_UCDDC530THPV100.Eunit.high_pressure));
            UpdateTextBlock(txtSetupHP, strTempMsg);
            nTempVal = Util.CalAddress.mGetConverterAddrToInt16(data, 401);
            strTempMsg = (nTempVal == -11) ? Res2Str("unused") : string.Format("{0}{1}", nTempVal, GetUnit(DV_UCDDC530THPV100.Eunit.high_pressure));
            UpdateTextBlock(txtSetupOP, strTempMsg);
            // The three delays have no unused case: 0 shows as 0 with Eunit.sec.
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 398);
            UpdateTextBlock(txtSetupLPDelay, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 400);
            UpdateTextBlock(txtSetupHPDelay, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            nTimeVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 402);
            UpdateTextBlock(txtSetupOPDelay, string.Format("{0} {1}", nTimeVal, GetUnit(DV_UCDDC530THPV100.Eunit.sec)));
            #endregion
            // UIUpdate runs once, after every WndSchedulemodel property, ShowHumi included, has
            // been set on this pass. The graph then gets the raw current temperature, humidity,
            // low and high pressure and current, all unscaled, in that order.
            WndSchedulemodel.UIUpdate();
            // 그래프 갱신용 값 대입
            UpdateRealtimeGraph(crtTempVal, crtHumiVal, pressureL, pressureH, crtCurrent);
        }
    }
}
