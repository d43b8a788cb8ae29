/*
 * Refreshes every field of a device detail view from one response buffer, with each value read
 * through CalAddress by register number. The pass runs in a fixed order. First it reads four
 * sensor-enable registers into the bUseDefrost, bUseOA, bUseEA and bUseMA fields, and later blocks
 * of the same pass test those fields. Next come output and warning LEDs from register bit masks,
 * then live readings, step and mode texts, and setup values, most of them scaled by 0.1 or mapped
 * to Res2Str labels. The ten graph values gathered along the way go to UpdateRealtimeGraph as the
 * last step.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Threading;

using Util;
using XLanguage;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2VentCtrlSylenixNorremexDDC470_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2VentCtrlSylenixNorremexDDC470_V100 : BaseDetailView
    {
        /// <summary>
        /// Reads the buffer top to bottom and writes straight into the controls, so each call fully
        /// redraws whatever it reaches. Sensor-dependent blocks keep the text from an earlier call
        /// when their use flag is false, because they are skipped rather than cleared. Graph values
        /// not read in this call stay 0 and are still sent to the graph.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty buffer returns at once, leaving every control and every use flag
            // exactly as the previous call left them.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] copyData = new byte[2];

            Int16 devData;
            UInt16 devData2;

            string strData;

            //Realtime Graph
            double graphTemper = 0;
            double graphHumi = 0;
            double graphCO2 = 0;
            double graphOATemper = 0;
            double graphOAHumi = 0;
            double graphExhaustTemper = 0;
            double graphExhaustHumi = 0;
            double graphMixTemper = 0;
            double graphMixHumi = 0;
            double graphDefTemper = 0;


            string s;

            string sResAlternation = string.Empty;
            string sResCooling = string.Empty;
            string sResHeating = string.Empty;
            string sResHumid = string.Empty;
            string sResSFMotor = string.Empty;
            string sResRFMotor = string.Empty;
            string sResDOAlternation = string.Empty;

            bool[] bManualFlag = new bool[4];

            int pos;

            //----------------------------------------------
            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 360);
            // Register 360 enables the defrost temperature sensor. Any nonzero value counts as
            // used, so both 1 and 5 set bUseDefrost to true. The flag has to be set here, before
            // the live-value section reads it further down.
            if (devData2 > 0)
            {
                bUseDefrost = true;
                s = Res2Str("used");
                UpdateTextBlock(txtSetupAI4Sensor, s);
            }
            else
            {
                bUseDefrost = false;
                s = Res2Str("unused");
                UpdateTextBlock(txtSetupAI4Sensor, s);
            }
            // Passes the new flag so the defrost reading panel follows the setup state on every
            // update, not only when the setup changes.
            ShowTHCurrentInCurValuesPanel(rdeDefrostTemper, bUseDefrost);

            //----------------------------------------------
            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
            // Register 361 enables the outdoor air sensor. bUseOA controls whether the outdoor
            // temperature and humidity are read below.
            if (devData2 > 0)
            {
                bUseOA = true;
                s = Res2Str("used");
                UpdateTextBlock(txtSetupOutdoorSensor, s);
            }
            else
            {
                bUseOA = false;
                s = Res2Str("unused");
                UpdateTextBlock(txtSetupOutdoorSensor, s);
            }
            // Same panel update as for defrost, here driven by the outdoor flag.
            ShowTHCurrentInCurValuesPanel(rdefOA, bUseOA);

            //----------------------------------------------
            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
            // Register 362 enables the exhaust air sensor. The flag controls whether the exhaust
            // readings are read below.
            if (devData2 > 0)
            {
                bUseEA = true;
                s = Res2Str("used");
                UpdateTextBlock(txtSetupExhaustSensor, s);
            }
            else
            {
                bUseEA = false;
                s = Res2Str("unused");
                UpdateTextBlock(txtSetupExhaustSensor, s);
            }
            ShowTHCurrentInCurValuesPanel(rdefEA, bUseEA);

            //----------------------------------------------
            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
            // Register 363 enables the mixed air sensor. The flag controls whether the mixed
            // readings are read below.
            if (devData2 > 0)
            {
                bUseMA = true;
                s = Res2Str("used");
                UpdateTextBlock(txtSetupMixSensor, s);
            }
            else
            {
                bUseMA = false;
                s = Res2Str("unused");
                UpdateTextBlock(txtSetupMixSensor, s);
            }
            // Mixed-air panel follows bUseMA the same way.
            ShowTHCurrentInCurValuesPanel(rdefMA, bUseMA);

            //========================================================

            pos = CalAddress.mGetConverterAddressPos(207);

            // Only the byte at pos + 1 of register 207 is tested, and each mask selects one output
            // LED. For example, 0x09 lights the supply fan (1) and compressor 1 (8) and leaves the
            // other six off.
            SetLEDForSystem(data[pos + 1], (byte)1, imgOutputSupplyFan);
            SetLEDForSystem(data[pos + 1], (byte)2, imgOutputReturnFan);
            SetLEDForSystem(data[pos + 1], (byte)4, imgOutputSol1);
            SetLEDForSystem(data[pos + 1], (byte)8, imgOutputComp1);
            SetLEDForSystem(data[pos + 1], (byte)16, imgOutputSol2);
            SetLEDForSystem(data[pos + 1], (byte)32, imgOutputComp2);
            SetLEDForSystem(data[pos + 1], (byte)64, imgOutputSol3);
            SetLEDForSystem(data[pos + 1], (byte)128, imgOutputComp3);

            // Register 208 covers the next eight outputs, again one bit each in the byte at pos +
            // 1.
            pos = CalAddress.mGetConverterAddressPos(208);

            SetLEDForSystem(data[pos + 1], (byte)1, imgOutputLamp);
            SetLEDForSystem(data[pos + 1], (byte)2, imgOutputDefrost);
            SetLEDForSystem(data[pos + 1], (byte)4, imgOutputRH1);
            SetLEDForSystem(data[pos + 1], (byte)8, imgOutputRH2);
            SetLEDForSystem(data[pos + 1], (byte)16, imgOutputRH3);
            SetLEDForSystem(data[pos + 1], (byte)32, imgOutputRH4);
            SetLEDForSystem(data[pos + 1], (byte)64, imgOutputCO2Fan);
            SetLEDForSystem(data[pos + 1], (byte)128, imgOutputHH1);

            // Only the three lowest bits of register 209 are mapped to LEDs; no control is set
            // from the other bits.
            pos = CalAddress.mGetConverterAddressPos(209);

            SetLEDForSystem(data[pos + 1], (byte)1, imgOutputHH2);
            SetLEDForSystem(data[pos + 1], (byte)2, imgOutputWaterLeak);
            SetLEDForSystem(data[pos + 1], (byte)4, imgOutputWaterSupply);

            pos = CalAddress.mGetConverterAddressPos(314);

            // A nonzero byte at pos + 1 of register 314 is the condition for the halon check. The
            // same register is shown further down as the halon alarm delay in seconds. When it is
            // zero, bHaronStop is forced to false without looking at any input bits.
            if (data[pos + 1] != 0x00)
            {
                pos = CalAddress.mGetConverterAddressPos(212);

                // Bit 0x01 of the byte at pos + 1 of register 212 is one side of the comparison.
                bool bval = (data[pos + 1] & 0x01) > 0;

                pos = CalAddress.mGetConverterAddressPos(300);

                // The other side is bit 0x10 of the byte at pos of register 300, the same bit
                // shown as the halon contact point txtCPHalon.
                bool bval1 = (data[pos] & 0x10) > 0;

                // bHaronStop is true when the two bits agree, whether both are set or both are
                // clear. For example, a 212 bit of 1 and a 300 bit of 0 gives false.
                if (bval == bval1)
                    bHaronStop = true;
                else
                    bHaronStop = false;
            }
            else
                bHaronStop = false;

            pos = CalAddress.mGetConverterAddressPos(315);

            // Same pattern for the remote stop: register 315 enables the check and is shown later
            // as the remote alarm delay.
            if (data[pos + 1] != 0x00)
            {
                pos = CalAddress.mGetConverterAddressPos(212);

                // Bit 0x02 of register 212's pos + 1 byte is compared with the remote contact bit.
                bool bval = (data[pos + 1] & 0x02) > 0;

                pos = CalAddress.mGetConverterAddressPos(300);

                // Bit 0x20 of register 300's byte at pos is the same bit shown as txtCPRemote.
                bool bval1 = (data[pos] & 0x20) > 0;

                // As with halon, matching bits set bRemoteStop to true and differing bits set it
                // to false.
                if (bval == bval1)
                    bRemoteStop = true;
                else
                    bRemoteStop = false;
            }
            else
                bRemoteStop = false;

            //----------------------------------------------
            //----------------------------------------------

            devData = CalAddress.mGetConverterAddrToInt16(data, 213);
            // Register 213 is a signed count of tenths of a degree. For example, 235 gives 23.5℃
            // and -50 gives -5.0℃. The scaled value is also kept for the graph.
            graphTemper = devData * 0.1;
            strData = string.Format("{0:F1}℃", graphTemper);
            UpdateTextBlock(curTemper, strData);

            devData = CalAddress.mGetConverterAddrToInt16(data, 214);
            // Register 214 uses the same tenths scale for humidity, so 612 displays as "61.2%".
            graphHumi = devData * 0.1;
            strData = string.Format("{0:F1}%", graphHumi);
            UpdateTextBlock(curHumid, strData);

            // The four analog outputs in registers 215–218 are shown as raw unsigned percentages
            // with no scaling.
            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 215);
            UpdateTextBlock(txtAO1, string.Format("{0}%", devData2));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(txtAO2, string.Format("{0}%", devData2));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtAO3, string.Format("{0}%", devData2));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(txtAO4, string.Format("{0}%", devData2));

            //AS : NH3
            devData = CalAddress.mGetConverterAddrToInt16(data, 220);
            // The NH3 reading is written unconditionally here. If monitoring sensor 1 turns out to
            // be unused further down, this text is overwritten with "-".
            strData = string.Format("{0}ppm", devData);
            UpdateTextBlock(txtNH3, strData);

            //AT : VOC
            devData = CalAddress.mGetConverterAddrToInt16(data, 221);
            // Like NH3, the VOC text may be replaced by "-" later when monitoring sensor 2 is
            // unused.
            strData = string.Format("{0}%LEL", devData);
            UpdateTextBlock(txtVOC, strData);

            //AU : illumination
            devData = CalAddress.mGetConverterAddrToInt16(data, 222);
            // The illumination text may be replaced by "-" later when monitoring sensor 3 is
            // unused.
            strData = string.Format("{0}lux", devData);
            UpdateTextBlock(txtIllumination, strData);

            //AV : CO2
            devData = CalAddress.mGetConverterAddrToInt16(data, 246);
            // CO2 from register 246 is used unscaled, so 850 shows as "850ppm" and goes to the
            // graph as 850.
            graphCO2 = devData;
            strData = string.Format("{0}ppm", graphCO2);
            UpdateTextBlock(curCO2, strData);

            //AW : DefTemper
            if (bUseDefrost)
            {
                // Read only when the defrost sensor is enabled. Otherwise the text keeps its
                // earlier value and the graph receives 0.
                devData = CalAddress.mGetConverterAddrToInt16(data, 223);
                graphDefTemper = devData * 0.1;
                UpdateTextBlock(curDefrostTemper, string.Format("{0:F1}℃", graphDefTemper));
            }


            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 274);

            // Register 274 selects the dehumidify source. Mode 1 borrows the cooling step type
            // from register 273, and mode 2 borrows the heating step type from register 275. Any
            // other value shows "-".
            if (devData2 == 1)
            {
                // In mode 1 the cooling step type decides the format. Types 4 and 5 are the
                // proportional settings, so they show a percentage. Types 1–3 show a step count.
                devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);

                if (devData2 >= 4)
                {
                    // Register 238 holds the proportional dehumidify output, so 40 displays as
                    // "40%".
                    devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 238);
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}%", devData2));
                }
                else if (devData2 >= 1)
                {
                    // Register 225 holds the current dehumidify step. For example, type 2 with a
                    // current step of 1 shows 1 followed by Res2Str("step").
                    devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 225);
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}{1}", devData2, Res2Str("step")));
                }
                else
                {
                    // Cooling step type 0 means unused, so no dehumidify value applies.
                    UpdateTextBlock(txtDehumiStep, "-");
                }
            }
            else if (devData2 == 2)
            {
                // In mode 2 the heating step type decides the format. The proportional threshold
                // is 5 here, not 4, because heating types 5 and 6 are the proportional ones.
                devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);

                if (devData2 >= 5)
                {
                    // Same output register 238 as the cooling-based branch, printed as a
                    // percentage.
                    devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 238);
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}%", devData2));
                }
                else if (devData2 >= 1)
                {
                    // Heating types 1–4 show the current step count from register 225.
                    devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 225);
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}{1}", devData2, Res2Str("step")));
                }
                else
                {
                    UpdateTextBlock(txtDehumiStep, "-");
                }
            }
            else
            {
                // Covers mode 0 and any mode other than 1 or 2.
                UpdateTextBlock(txtDehumiStep, "-");
            }

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);

            // The cooling display uses the step type in register 273 again. Type 4 or above shows
            // the proportional percentage from register 235. Types 1–3 show the current step from
            // register 226, and 0 shows "-".
            if (devData2 >= 4)
            {
                devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 235);
                UpdateTextBlock(txtCoolingStep, string.Format("{0}%", devData2));
            }
            else if (devData2 >= 1)
            {
                // For example, type 3 with register 226 holding 2 shows 2 followed by
                // Res2Str("step").
                devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 226);
                UpdateTextBlock(txtCoolingStep, string.Format("{0}{1}", devData2, Res2Str("step")));
            }
            else
            {
                UpdateTextBlock(txtCoolingStep, "-");
            }

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);

            // The heating step type threshold is 5, matching the setup texts where 5 and 6 are
            // proportional. The percentage comes from register 236, and the step count from
            // register 227.
            if (devData2 >= 5)
            {
                devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 236);
                UpdateTextBlock(txtHeatingStep, string.Format("{0}%", devData2));
            }
            else if (devData2 >= 1)
            {
                devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 227);
                UpdateTextBlock(txtHeatingStep, string.Format("{0}{1}", devData2, Res2Str("step")));
            }
            else
            {
                UpdateTextBlock(txtHeatingStep, "-");
            }

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 276);

            // The humidify step type is proportional from 3 upward (3 direct, 4 inverse), so its
            // percentage comes from register 237. Types 1–2 read the step count from register 228.
            if (devData2 >= 3)
            {
                devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 237);
                UpdateTextBlock(txtHumiStep, string.Format("{0}%", devData2));
            }
            else if (devData2 >= 1)
            {
                devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 228);
                UpdateTextBlock(txtHumiStep, string.Format("{0}{1}", devData2, Res2Str("step")));
            }
            else
            {
                UpdateTextBlock(txtHumiStep, "-");
            }

            //----------------------------------------------

            if (bUseOA)
            {
                // Outdoor temperature in tenths. The value is kept for the graph even when the
                // text shows "-".
                devData = CalAddress.mGetConverterAddrToInt16(data, 229);
                graphOATemper = devData * 0.1;

                devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);

                // A zero in register 361 prints "-" instead of the scaled value.
                if (devData2 == 0) strData = "-";
                else strData = string.Format("{0:F1}℃", graphOATemper);

                UpdateTextBlock(curOutdoorTemper, strData);

                // Outdoor humidity from register 230 follows the same tenths scale and the same
                // register 361 gate.
                devData = CalAddress.mGetConverterAddrToInt16(data, 230);
                graphOAHumi = devData * 0.1;

                devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);

                if (devData2 == 0) strData = "-";
                else strData = string.Format("{0:F1}%", graphOAHumi);

                UpdateTextBlock(curOutdoorHumi, strData);
            }


            //----------------------------------------------

            if (bUseEA)
            {
                // Exhaust temperature and humidity come from registers 231 and 232. The displayed
                // text is gated on register 362.
                devData = CalAddress.mGetConverterAddrToInt16(data, 231);
                graphExhaustTemper = devData * 0.1;

                devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);

                // Register 362 being zero replaces the exhaust temperature text with "-".
                if (devData2 == 0) strData = "-";
                else strData = string.Format("{0:F1}℃", graphExhaustTemper);

                UpdateTextBlock(curExhaustTemper, strData);

                devData = CalAddress.mGetConverterAddrToInt16(data, 232);
                graphExhaustHumi = devData * 0.1;

                devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);

                if (devData2 == 0) strData = "-";
                else strData = string.Format("{0:F1}%", graphExhaustHumi);

                UpdateTextBlock(curExhaustHumi, strData);
            }

            //----------------------------------------------

            if (bUseMA)
            {
                // Mixed-air temperature and humidity come from registers 233 and 234. The
                // displayed text is gated on register 363.
                devData = CalAddress.mGetConverterAddrToInt16(data, 233);
                graphMixTemper = devData * 0.1;

                devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);

                // Register 363 being zero replaces the mixed temperature text with "-".
                if (devData2 == 0) strData = "-";
                else strData = string.Format("{0:F1}℃", graphMixTemper);

                UpdateTextBlock(curMixedTemper, strData);

                devData = CalAddress.mGetConverterAddrToInt16(data, 234);
                graphMixHumi = devData * 0.1;

                devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);

                if (devData2 == 0) strData = "-";
                else strData = string.Format("{0:F1}%", graphMixHumi);

                UpdateTextBlock(curMixedHumi, strData);
            }

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 239);

            // Any nonzero value in register 239 shows the night-mode icon.
            if (devData2 == 0) ShowControl(imgNightMode, false);
            else ShowControl(imgNightMode, true);

            // Bit 0x02 of register 244 chooses which countdown is shown. The same register is read
            // as a whole number just below, for the outage recovery time.
            bool bRemain = CalAddress.mGetDataBit(data, 244, 0x02);

            if (bRemain)
            {
                // When the bit is set, defrost is stopping. The remaining time is minutes from
                // register 240 plus seconds from register 241.
                strData = string.Format("{0} : {1}{2} {3}{4}", Res2Str("remain_time_stop_to_defrost"), CalAddress.mGetConverterAddrToUInt16(data, 240), Res2Str("minute"), CalAddress.mGetConverterAddrToUInt16(data, 241), Res2Str("sec"));
            }
            else
            {
                // When the bit is clear, the text counts down to the next defrost. It uses hours
                // from register 242 and minutes from register 243.
                strData = string.Format("{0} : {1}{2} {3}{4}", Res2Str("remain_time_start_to_defrost"), CalAddress.mGetConverterAddrToUInt16(data, 242), Res2Str("hours"), CalAddress.mGetConverterAddrToUInt16(data, 243), Res2Str("minute"));
            }

            UpdateTextBlock(txtDefrostTime, strData);


            // A nonzero outage recovery count takes priority. The stop delay in register 245 is
            // shown only when this count is zero.
            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 244);

            if (devData2 > 0) UpdateTextBlock(txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("outage_recovery"), devData2, Res2Str("sec")));
            else
            {
                devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 245);

                // When both counts are zero, the text is cleared to an empty string rather than
                // "-".
                if (devData2 > 0) UpdateTextBlock(txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("stop_delay"), devData2, Res2Str("sec")));
                else UpdateTextBlock(txtOutageRecovery, "");
            }

            //----------------------------------------------

            pos = CalAddress.mGetConverterAddressPos(252);

            // Register 252 packs the operating state into the byte at pos + 1. Bit 0x01 drives the
            // power button image.
            SetImagePowerButton(imgPower, data[pos + 1], 0x01);

            // Bit 0x02 drives the forced defrost button image.
            SetImageDefrostButton(imgForcedDefrost, data[pos + 1], 0x02);

            // Bits 0x04, 0x08, 0x10 and 0x20 set the cooling, heating, humidify and dehumidify
            // state borders. For example, 0x0C marks cooling and heating active.
            if ((data[pos + 1] & 0x04) > 0) SetHVACState(bdCooing, true);
            else SetHVACState(bdCooing, false);

            if ((data[pos + 1] & 0x08) > 0) SetHVACState(bdHeating, true);
            else SetHVACState(bdHeating, false);

            if ((data[pos + 1] & 0x10) > 0) SetHVACState(bdHumid, true);
            else SetHVACState(bdHumid, false);

            if ((data[pos + 1] & 0x20) > 0) SetHVACState(bdDehumid, true);
            else SetHVACState(bdDehumid, false);


            //----------------------------------------------



            //----------------------------------------------

            pos = CalAddress.mGetConverterAddressPos(253);

            // Register 253 carries warnings in both bytes. The byte at pos + 1 uses only bits
            // 0x01, 0x02, 0x04 and 0x80.
            SetLEDForWarning(data[pos + 1], (byte)0x01, imgWarnSupplyFan);
            SetLEDForWarning(data[pos + 1], (byte)0x02, imgWarnReturnFan);
            SetLEDForWarning(data[pos + 1], (byte)0x04, imgWarnCO2Sensor);
            SetLEDForWarning(data[pos + 1], (byte)0x80, imgWarnDefrostTemperSensor);


            // All eight bits of the byte at pos of register 253 map to sensor, compressor, lamp,
            // heating and humidify warnings.
            SetLEDForWarning(data[pos], (byte)0x01, imgWarnTemperSensor);
            SetLEDForWarning(data[pos], (byte)0x02, imgWarnHumiSensor);
            SetLEDForWarning(data[pos], (byte)0x04, imgWarnComp1);
            SetLEDForWarning(data[pos], (byte)0x08, imgWarnComp2);
            SetLEDForWarning(data[pos], (byte)0x10, imgWarnComp3);
            SetLEDForWarning(data[pos], (byte)0x20, imgWarnLamp);
            SetLEDForWarning(data[pos], (byte)0x40, imgWarnHeating);
            SetLEDForWarning(data[pos], (byte)0x80, imgWarnHumidify);

            //----------------------------------------------

            pos = CalAddress.mGetConverterAddressPos(254);

            // Register 254's byte at pos + 1 uses all eight bits, covering water and
            // temperature/humidity limit warnings.
            SetLEDForWarning(data[pos + 1], (byte)0x01, imgWarnWaterLeak);
            SetLEDForWarning(data[pos + 1], (byte)0x02, imgWarnWaterLevelSensor);
            SetLEDForWarning(data[pos + 1], (byte)0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(data[pos + 1], (byte)0x08, imgWarnLowTemper);
            SetLEDForWarning(data[pos + 1], (byte)0x10, imgWarnHighTemper);
            SetLEDForWarning(data[pos + 1], (byte)0x20, imgWarnLowHumi);
            SetLEDForWarning(data[pos + 1], (byte)0x40, imgWarnHighHumi);
            SetLEDForWarning(data[pos + 1], (byte)0x80, imgWarnWaterSupply);

            // In the byte at pos of register 254, bit 0x02 is not mapped to any warning LED.
            SetLEDForWarning(data[pos], (byte)0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(data[pos], (byte)0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[pos], (byte)0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[pos], (byte)0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[pos], (byte)0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[pos], (byte)0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[pos], (byte)0x80, imgWarnMixedHumiSensor);

            //----------------------------------------------


            s = string.Empty;

            // Delay setups in registers 256–261 share one rule: 0 shows Res2Str("unused"), and any
            // other value is seconds. For example, 30 shows 30 followed by Res2Str("sec").
            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 256);

            if (devData2 == 0) UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 257);

            if (devData2 == 0) UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 258);

            if (devData2 == 0) UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 259);

            if (devData2 == 0) UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 260);

            if (devData2 == 0) UpdateTextBlock(txtSetupHumidDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHumidDelay, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 261);

            if (devData2 == 0) UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData = CalAddress.mGetConverterAddrToInt16(data, 262);

            // -201 marks this alarm as unused. Any other value is tenths of a degree, so 350 shows
            // "35.0℃".
            if (devData == -201) UpdateTextBlock(txtSetupHighTempAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHighTempAlarm, string.Format("{0:F1}℃", devData * 0.1));

            // The low temperature alarm in register 263 uses the same -201 marker and tenths
            // scale.
            devData = CalAddress.mGetConverterAddrToInt16(data, 263);

            if (devData == -201) UpdateTextBlock(txtSetupLowTempAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLowTempAlarm, string.Format("{0:F1}℃", devData * 0.1));

            devData = CalAddress.mGetConverterAddrToInt16(data, 264);

            // The humidity alarms use -1 as their unused marker instead of -201. Other values are
            // tenths of a percent.
            if (devData == -1) UpdateTextBlock(txtSetupHighHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHighHumidAlarm, string.Format("{0:F1}%", devData * 0.1));

            devData = CalAddress.mGetConverterAddrToInt16(data, 265);

            if (devData == -1) UpdateTextBlock(txtSetuplowHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetuplowHumidAlarm, string.Format("{0:F1}%", devData * 0.1));

            devData = CalAddress.mGetConverterAddrToInt16(data, 266);

            // For the dehumidify stop temperature, 0 means unused, so a real setting of 0.0℃
            // cannot be displayed.
            if (devData == 0) UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", devData * 0.1));

            devData = CalAddress.mGetConverterAddrToInt16(data, 267);
            // Temperature and humidity setpoints in registers 267 and 268 are signed tenths with
            // no unused marker.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", devData * 0.1));

            devData = CalAddress.mGetConverterAddrToInt16(data, 268);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", devData * 0.1));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 269);
            // The four deviations in registers 269–272 are tenths read through the IgnoreHighBit
            // reader. For example, 15 shows "1.5℃".
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", devData2 * 0.1));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 270);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", devData2 * 0.1));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 271);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", devData2 * 0.1));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", devData2 * 0.1));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);

            // The checks run from the highest value down. 5 and 4 get named proportional labels,
            // 1–3 show "N" plus Res2Str("step"), and 0 shows unused. This is the same step type
            // the live cooling display above uses.
            if (devData2 == 5) UpdateTextBlock(txtSetupCoolingStep, Res2Str("inverse_prop"));
            else if (devData2 == 4) UpdateTextBlock(txtSetupCoolingStep, Res2Str("direct_prop"));
            else if (devData2 >= 1) UpdateTextBlock(txtSetupCoolingStep, string.Format("{0}{1}", devData2, Res2Str("step")));
            else UpdateTextBlock(txtSetupCoolingStep, Res2Str("unused"));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 274);

            // Register 274 is the dehumidify source already used above for txtDehumiStep. Here 1
            // and 2 get their labels and every other value shows unused.
            if (devData2 == 2) UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("heating_defrost"));
            else if (devData2 == 1) UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("cooling_defrost"));
            else UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("unused"));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);

            // Heating step types are shifted up by one from cooling: 6 is inverse, 5 is direct,
            // and 1–4 are step counts.
            if (devData2 == 6) UpdateTextBlock(txtSetupHeatingStep, Res2Str("inverse_prop"));
            else if (devData2 == 5) UpdateTextBlock(txtSetupHeatingStep, Res2Str("direct_prop"));
            else if (devData2 >= 1) UpdateTextBlock(txtSetupHeatingStep, string.Format("{0}{1}", devData2, Res2Str("step")));
            else UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 276);
            // Humidify step types are shifted down from cooling: 4 is inverse, 3 is direct, and
            // 1–2 are step counts.
            if (devData2 == 4) UpdateTextBlock(txtSetupHumidStep, Res2Str("inverse_prop"));
            else if (devData2 == 3) UpdateTextBlock(txtSetupHumidStep, Res2Str("direct_prop"));
            else if (devData2 >= 1) UpdateTextBlock(txtSetupHumidStep, string.Format("{0}{1}", devData2, Res2Str("step")));
            else UpdateTextBlock(txtSetupHumidStep, Res2Str("unused"));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 277);

            // Only the exact value 1 shows as used; any other value, including 2, shows unused.
            if (devData2 == 1) UpdateTextBlock(txtSetupCoolingHumid, Res2Str("used"));
            else UpdateTextBlock(txtSetupCoolingHumid, Res2Str("unused"));

            //----------------------------------------------

            pos = CalAddress.mGetConverterAddressPos(300);

            // SetContactPoint receives the whole buffer and a byte index rather than a single
            // byte. The byte at pos + 1 of register 300 maps all eight bits to contact texts.
            SetContactPoint(data, pos + 1, 0x01, txtCPSF);
            SetContactPoint(data, pos + 1, 0x02, txtCPRF);
            SetContactPoint(data, pos + 1, 0x04, txtCPComp1);
            SetContactPoint(data, pos + 1, 0x08, txtCPComp2);
            SetContactPoint(data, pos + 1, 0x10, txtCPComp3);
            SetContactPoint(data, pos + 1, 0x20, txtCPLamp);
            SetContactPoint(data, pos + 1, 0x40, txtCPRH);
            SetContactPoint(data, pos + 1, 0x80, txtCPHH);

            // In the byte at pos of register 300 only bits 0x01, 0x02, 0x10 and 0x20 are shown.
            // Bits 0x10 and 0x20 are the same bits compared earlier for bHaronStop and
            // bRemoteStop.
            SetContactPoint(data, pos, 0x01, txtCPWaterLeak);
            SetContactPoint(data, pos, 0x02, txtCPDP);
            SetContactPoint(data, pos, 0x10, txtCPHalon);
            SetContactPoint(data, pos, 0x20, txtCPRemote);

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 302);

            // Alarm delay setups in registers 302–316 all follow the 0-means-unused,
            // otherwise-seconds rule. Registers 304–307 use the plain unsigned reader, and the
            // others use the IgnoreHighBit reader.
            if (devData2 == 0) UpdateTextBlock(txtSetupSFAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupSFAlarm, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 303);

            if (devData2 == 0) UpdateTextBlock(txtSetupRFAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupRFAlarm, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 304);

            if (devData2 == 0) UpdateTextBlock(txtSetupCompAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCompAlarm, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 305);

            if (devData2 == 0) UpdateTextBlock(txtSetupComp2Alarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupComp2Alarm, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 306);

            if (devData2 == 0) UpdateTextBlock(txtSetupComp3Alarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupComp3Alarm, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 307);

            if (devData2 == 0) UpdateTextBlock(txtSetupLampAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLampAlarm, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 308);

            if (devData2 == 0) UpdateTextBlock(txtSetupHeatingAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHeatingAlarm, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 309);

            if (devData2 == 0) UpdateTextBlock(txtSetupHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHumidAlarm, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 310);

            if (devData2 == 0) UpdateTextBlock(txtSetupLeakAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLeakAlarm, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 311);

            if (devData2 == 0) UpdateTextBlock(txtSetupDPAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDPAlarm, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 314);

            // Register 314 is shown here as a delay and was tested earlier only through its pos +
            // 1 byte to enable the halon check.
            if (devData2 == 0) UpdateTextBlock(txtSetupHalonAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHalonAlarm, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);

            if (devData2 == 0) UpdateTextBlock(txtSetupRemoteAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupRemoteAlarm, string.Format("{0}{1}", devData2, Res2Str("sec")));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 316);

            if (devData2 == 0) UpdateTextBlock(txtSetupCO2FanAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCO2FanAlarm, string.Format("{0}{1}", devData2, Res2Str("sec")));

            //----------------------------------------------

            devData = CalAddress.mGetConverterAddrToInt16(data, 320);
            // Temperature and humidity corrections in registers 320 and 321 are signed tenths, so
            // -12 shows "-1.2℃".
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", devData * 0.1));

            devData = CalAddress.mGetConverterAddrToInt16(data, 321);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", devData * 0.1));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 322);
            // Accumulated run hours come from registers 322–332 and are shown unscaled. Register
            // 325 is not displayed.
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", devData2, Res2Str("hours")));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", devData2, Res2Str("hours")));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", devData2, Res2Str("hours")));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 326);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", devData2, Res2Str("hours")));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 327);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", devData2, Res2Str("hours")));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 328);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", devData2, Res2Str("hours")));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 329);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", devData2, Res2Str("hours")));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 330);
            UpdateTextBlock(txtCO2FanAccumTime, string.Format("{0}{1}", devData2, Res2Str("hours")));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 331);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", devData2, Res2Str("hours")));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 332);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", devData2, Res2Str("hours")));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 333);

            // Maps the AO1 function code 0–13 to a label. Code 11 uses a fixed string rather than
            // a Res2Str key. Any code outside 0–13 shows "-".
            if (devData2 == 0) UpdateTextBlock(txtSetupAO1Output, Res2Str("cooling"));
            else if (devData2 == 1) UpdateTextBlock(txtSetupAO1Output, Res2Str("heating"));
            else if (devData2 == 2) UpdateTextBlock(txtSetupAO1Output, Res2Str("humidify"));
            else if (devData2 == 3) UpdateTextBlock(txtSetupAO1Output, Res2Str("temper"));
            else if (devData2 == 4) UpdateTextBlock(txtSetupAO1Output, Res2Str("humi"));
            else if (devData2 == 5) UpdateTextBlock(txtSetupAO1Output, Res2Str("oa_damper"));
            else if (devData2 == 6) UpdateTextBlock(txtSetupAO1Output, Res2Str("ea_damper"));
            else if (devData2 == 7) UpdateTextBlock(txtSetupAO1Output, Res2Str("ra_damper"));
            else if (devData2 == 8) UpdateTextBlock(txtSetupAO1Output, Res2Str("sa_damper"));
            else if (devData2 == 9) UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_direct_prop"));
            else if (devData2 == 10) UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_inverse_prop"));
            else if (devData2 == 11) UpdateTextBlock(txtSetupAO1Output, "CO₂REC");
            else if (devData2 == 12) UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_damper"));
            else if (devData2 == 13) UpdateTextBlock(txtSetupAO1Output, Res2Str("fan_rate"));
            else UpdateTextBlock(txtSetupAO1Output, "-");

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 334);

            // AO2 uses the same 0–13 mapping, read from register 334.
            if (devData2 == 0) UpdateTextBlock(txtSetupAO2Output, Res2Str("cooling"));
            else if (devData2 == 1) UpdateTextBlock(txtSetupAO2Output, Res2Str("heating"));
            else if (devData2 == 2) UpdateTextBlock(txtSetupAO2Output, Res2Str("humidify"));
            else if (devData2 == 3) UpdateTextBlock(txtSetupAO2Output, Res2Str("temper"));
            else if (devData2 == 4) UpdateTextBlock(txtSetupAO2Output, Res2Str("humi"));
            else if (devData2 == 5) UpdateTextBlock(txtSetupAO2Output, Res2Str("oa_damper"));
            else if (devData2 == 6) UpdateTextBlock(txtSetupAO2Output, Res2Str("ea_damper"));
            else if (devData2 == 7) UpdateTextBlock(txtSetupAO2Output, Res2Str("ra_damper"));
            else if (devData2 == 8) UpdateTextBlock(txtSetupAO2Output, Res2Str("sa_damper"));
            else if (devData2 == 9) UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_direct_prop"));
            else if (devData2 == 10) UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_inverse_prop"));
            else if (devData2 == 11) UpdateTextBlock(txtSetupAO2Output, "CO₂REC");
            else if (devData2 == 12) UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_damper"));
            else if (devData2 == 13) UpdateTextBlock(txtSetupAO2Output, Res2Str("fan_rate"));
            else UpdateTextBlock(txtSetupAO2Output, "-");

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 335);

            // AO3 uses the same mapping, read from register 335.
            if (devData2 == 0) UpdateTextBlock(txtSetupAO3Output, Res2Str("cooling"));
            else if (devData2 == 1) UpdateTextBlock(txtSetupAO3Output, Res2Str("heating"));
            else if (devData2 == 2) UpdateTextBlock(txtSetupAO3Output, Res2Str("humidify"));
            else if (devData2 == 3) UpdateTextBlock(txtSetupAO3Output, Res2Str("temper"));
            else if (devData2 == 4) UpdateTextBlock(txtSetupAO3Output, Res2Str("humi"));
            else if (devData2 == 5) UpdateTextBlock(txtSetupAO3Output, Res2Str("oa_damper"));
            else if (devData2 == 6) UpdateTextBlock(txtSetupAO3Output, Res2Str("ea_damper"));
            else if (devData2 == 7) UpdateTextBlock(txtSetupAO3Output, Res2Str("ra_damper"));
            else if (devData2 == 8) UpdateTextBlock(txtSetupAO3Output, Res2Str("sa_damper"));
            else if (devData2 == 9) UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_direct_prop"));
            else if (devData2 == 10) UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_inverse_prop"));
            else if (devData2 == 11) UpdateTextBlock(txtSetupAO3Output, "CO₂REC");
            else if (devData2 == 12) UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_damper"));
            else if (devData2 == 13) UpdateTextBlock(txtSetupAO3Output, Res2Str("fan_rate"));
            else UpdateTextBlock(txtSetupAO3Output, "-");

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 336);

            // AO4 uses the same mapping, read from register 336.
            if (devData2 == 0) UpdateTextBlock(txtSetupAO4Output, Res2Str("cooling"));
            else if (devData2 == 1) UpdateTextBlock(txtSetupAO4Output, Res2Str("heating"));
            else if (devData2 == 2) UpdateTextBlock(txtSetupAO4Output, Res2Str("humidify"));
            else if (devData2 == 3) UpdateTextBlock(txtSetupAO4Output, Res2Str("temper"));
            else if (devData2 == 4) UpdateTextBlock(txtSetupAO4Output, Res2Str("humi"));
            else if (devData2 == 5) UpdateTextBlock(txtSetupAO4Output, Res2Str("oa_damper"));
            else if (devData2 == 6) UpdateTextBlock(txtSetupAO4Output, Res2Str("ea_damper"));
            else if (devData2 == 7) UpdateTextBlock(txtSetupAO4Output, Res2Str("ra_damper"));
            else if (devData2 == 8) UpdateTextBlock(txtSetupAO4Output, Res2Str("sa_damper"));
            else if (devData2 == 9) UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_direct_prop"));
            else if (devData2 == 10) UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_inverse_prop"));
            else if (devData2 == 11) UpdateTextBlock(txtSetupAO4Output, "CO₂REC");
            else if (devData2 == 12) UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_damper"));
            else if (devData2 == 13) UpdateTextBlock(txtSetupAO4Output, Res2Str("fan_rate"));
            else UpdateTextBlock(txtSetupAO4Output, "-");

            //----------------------------------------------

            devData = CalAddress.mGetConverterAddrToInt16(data, 337);
            // AO corrections in registers 337–340 are signed whole percentages with no tenths
            // scaling.
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", devData));

            devData = CalAddress.mGetConverterAddrToInt16(data, 338);
            UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", devData));

            devData = CalAddress.mGetConverterAddrToInt16(data, 339);
            UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", devData));

            devData = CalAddress.mGetConverterAddrToInt16(data, 340);
            UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", devData));

            //----------------------------------------------

            devData = CalAddress.mGetConverterAddrToInt16(data, 341);
            // Record limits in registers 341–344 are signed tenths for temperature and humidity.
            UpdateTextBlock(txtSetupRecordTempLowerLimit, string.Format("{0:F1}℃", devData * 0.1));

            devData = CalAddress.mGetConverterAddrToInt16(data, 342);
            UpdateTextBlock(txtSetupRecordTempUpperLimit, string.Format("{0:F1}℃", devData * 0.1));

            devData = CalAddress.mGetConverterAddrToInt16(data, 343);
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, string.Format("{0:F1}%", devData  * 0.1));

            devData = CalAddress.mGetConverterAddrToInt16(data, 344);
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, string.Format("{0:F1}%", devData * 0.1));

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 345);

            // Value 0 selects the "wl" label and 1 selects the "dehumi" label.
            if (devData2 == 0) strData = Res2Str("wl");
            else if (devData2 == 1) strData = Res2Str("dehumi");

            // The same text goes to both the live variable field and the DO18 setup field.
            UpdateTextBlock(txtVariable, strData);
            UpdateTextBlock(txtSetupDO18Output, strData);

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 347);

            // The cooling, heating and humidify alternation settings each map 0 to sequential
            // switching and 1 to integral shift. Any other value shows "-".
            if (devData2 == 0) UpdateTextBlock(txtSetupCoolingAlternation, Res2Str("sequencial_switching"));
            else if (devData2 == 1) UpdateTextBlock(txtSetupCoolingAlternation, Res2Str("integral_shift"));
            else UpdateTextBlock(txtSetupCoolingAlternation, "-");

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 348);

            if (devData2 == 0) UpdateTextBlock(txtSetupHeatingAlternation, Res2Str("sequencial_switching"));
            else if (devData2 == 1) UpdateTextBlock(txtSetupHeatingAlternation, Res2Str("integral_shift"));
            else UpdateTextBlock(txtSetupHeatingAlternation, "-");

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 349);

            if (devData2 == 0) UpdateTextBlock(txtSetupHumidAlternation, Res2Str("sequencial_switching"));
            else if (devData2 == 1) UpdateTextBlock(txtSetupHumidAlternation, Res2Str("integral_shift"));
            else UpdateTextBlock(txtSetupHumidAlternation, "-");

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 353);
            // Damper setups in registers 353–356 are whole percentages.
            UpdateTextBlock(txtSetupOADamper, string.Format("{0}%", devData2));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 354);
            UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", devData2));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
            UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", devData2));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
            UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", devData2));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 357);

            // Register 357 enables monitoring sensor 1.
            if (devData2 > 0)
            {
                UpdateTextBlock(txtSetupMonitoring1Sensor, Res2Str("used"));
            }
            else
            {
                UpdateTextBlock(txtSetupMonitoring1Sensor, Res2Str("unused"));
                // This overwrites the NH3 reading written earlier in the pass. It must stay after
                // that write, or the live value would replace the "-".
                UpdateTextBlock(txtNH3, "-");
            }

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 358);

            // Register 358 enables monitoring sensor 2. When unused, it blanks the VOC text
            // written earlier.
            if (devData2 > 0)
            {
                UpdateTextBlock(txtSetupMonitoring2Sensor, Res2Str("used"));
            }
            else
            {
                UpdateTextBlock(txtSetupMonitoring2Sensor, Res2Str("unused"));
                UpdateTextBlock(txtVOC, "-");
            }

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 359);

            // Register 359 enables monitoring sensor 3. When unused, it blanks the illumination
            // text written earlier.
            if (devData2 > 0)
            {
                UpdateTextBlock(txtSetupMonitoring3Sensor, Res2Str("used"));
            }
            else
            {
                UpdateTextBlock(txtSetupMonitoring3Sensor, Res2Str("unused"));
                UpdateTextBlock(txtIllumination, "-");
            }


            devData = CalAddress.mGetConverterAddrToInt16(data, 364);
            // Sensor corrections for outdoor, exhaust and mixed air in registers 364–369 are
            // signed tenths. They are shown even when the matching sensor is disabled.
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", devData * 0.1));

            devData = CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", devData * 0.1));

            devData = CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", devData * 0.1));

            devData = CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", devData * 0.1));

            devData = CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", devData * 0.1));

            devData = CalAddress.mGetConverterAddrToInt16(data, 369);
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", devData * 0.1));


            //----------------------------------------------
            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 373);
            // The CO2 setpoint and deviation are unsigned ppm. The CO2 correction in register 375
            // is signed, so it can be negative.
            UpdateTextBlock(txtSetupCO2, string.Format("{0}ppm", devData2));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 374);
            UpdateTextBlock(txtSetupCO2Deviation, string.Format("{0}ppm", devData2));

            devData = CalAddress.mGetConverterAddrToInt16(data, 375);
            UpdateTextBlock(txtSetupCO2Correction, string.Format("{0}ppm", devData));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 379);
            // The CO2 input range limits in registers 379 and 380 are unsigned ppm.
            UpdateTextBlock(txtAIRangeSetupCO2LowerLimit, string.Format("{0}ppm", devData2));

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 380);
            UpdateTextBlock(txtAIRangeSetupCO2UpperLimit, string.Format("{0}ppm", devData2));

            devData = CalAddress.mGetConverterAddrToInt16(data, 381);
            // The monitoring sensor corrections in registers 381–383 are signed and keep the same
            // units as their live readings.
            UpdateTextBlock(txtSetupMonitoring1Correction, string.Format("{0}ppm", devData));

            devData = CalAddress.mGetConverterAddrToInt16(data, 382);
            UpdateTextBlock(txtSetupMonitoring2Correction, string.Format("{0}%LEL", devData));

            devData = CalAddress.mGetConverterAddrToInt16(data, 383);
            UpdateTextBlock(txtSetupMonitoring3Correction, string.Format("{0}lux", devData));

            devData = CalAddress.mGetConverterAddrToInt16(data, 384);
            // Scaled by 0.1 but formatted without a fixed decimal count. For example, 15 gives
            // "1.5℃".
            UpdateTextBlock(txtSetupDefrostTemperCorrection, string.Format("{0}℃", devData * 0.1));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 385);

            // A defrost cycle of 0 hours means unused. Other values are whole hours.
            if (devData2 == 0)
                UpdateTextBlock(txtDefrostSetupCycle, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupCycle, string.Format("{0}{1}", devData2, Res2Str("hours")));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 386);
            // Defrost duration in register 386 is whole minutes, with no unused marker.
            UpdateTextBlock(txtDefrostSetupTime, string.Format("{0}{1}", devData2, Res2Str("minute")));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 388);

            // Night setup is shown as used only for the exact value 1.
            if (devData2 == 1) UpdateTextBlock(txtNightSetupUse, Res2Str("used"));
            else UpdateTextBlock(txtNightSetupUse, Res2Str("unused"));

            //----------------------------------------------

            devData = CalAddress.mGetConverterAddrToInt16(data, 389);
            // Night temperature is a signed tenths value.
            UpdateTextBlock(txtNightSetupTemper, string.Format("{0:F1}℃", devData * 0.1));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 390);
            // Night humidity is read through the unsigned reader before scaling by 0.1.
            UpdateTextBlock(txtNightSetupHumid, string.Format("{0:F1}%", devData2 * 0.1));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 391);
            // Night start and stop times in registers 391 and 392 are whole hours followed by
            // Res2Str("hour2").
            UpdateTextBlock(txtNightSetupStartTime, string.Format("{0}{1}", devData2, Res2Str("hour2")));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 392);
            UpdateTextBlock(txtNightSetupStopTime, string.Format("{0}{1}", devData2, Res2Str("hour2")));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 394);

            // 0 is manual; every nonzero value shows auto.
            if (devData2 == 0) UpdateTextBlock(txtSetupAirBlowOPMode, Res2Str("manual"));
            else UpdateTextBlock(txtSetupAirBlowOPMode, Res2Str("auto"));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 395);

            // Codes 0–2 map to fan, heater, and fan plus heater. Any other code shows the fixed
            // text "unknown", which does not go through Res2Str.
            if (devData2 == 0) strData = Res2Str("fan");
            else if (devData2 == 1) strData = Res2Str("heater");
            else if (devData2 == 2) strData = Res2Str("fan_heater");
            else strData = "unknown";

            UpdateTextBlock(txtDefrostSetupMode, strData);

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 396);

            // The air blow delay after defrost uses the 0-means-unused, otherwise-seconds rule.
            if (devData2 == 0) UpdateTextBlock(txtDefrostSetupAirBlowDelay, Res2Str("unused"));
            else UpdateTextBlock(txtDefrostSetupAirBlowDelay, string.Format("{0}{1}", devData2, Res2Str("sec")));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 398);

            // Fan proportional mode codes 0–2 are cooling, heating and constant temperature. Any
            // other code shows "-".
            if (devData2 == 0) UpdateTextBlock(txtFanPropSetupMode, Res2Str("cooling_mode"));
            else if (devData2 == 1) UpdateTextBlock(txtFanPropSetupMode, Res2Str("heating_mode"));
            else if (devData2 == 2) UpdateTextBlock(txtFanPropSetupMode, Res2Str("constant_temp_mode"));
            else UpdateTextBlock(txtFanPropSetupMode, "-");

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 399);
            // Fan minimum and maximum run rates in registers 399 and 400 are whole percentages.
            UpdateTextBlock(txtFanPropSetupRunMin, string.Format("{0}%", devData2));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 400);
            UpdateTextBlock(txtFanPropSetupRunMax, string.Format("{0}%", devData2));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 401);

            // Defrost start condition codes 0–3 map to their labels, and any other code shows
            // "unknown", as in the defrost mode above.
            if (devData2 == 0) strData = Res2Str("unused");
            else if (devData2 == 1) strData = Res2Str("cycle");
            else if (devData2 == 2) strData = Res2Str("comp_run_time");
            else if (devData2 == 3) strData = Res2Str("temper");
            else strData = "unknown";

            UpdateTextBlock(txtDefrostSetupOperation, strData);

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 402);

            // Cooling delay after defrost is in seconds, and 0 shows unused.
            if (devData2 == 0) UpdateTextBlock(txtDefrostSetupCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtDefrostSetupCoolingDelay, string.Format("{0}{1}", devData2, Res2Str("sec")));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 403);

            // Unlike the other delays, the defrost alarm delay is shown in minutes. 0 still means
            // unused.
            if (devData2 == 0) UpdateTextBlock(txtDefrostSetupAlarmDelay, Res2Str("unused"));
            else UpdateTextBlock(txtDefrostSetupAlarmDelay, string.Format("{0}{1}", devData2, Res2Str("minute")));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToUInt16(data, 404);

            // Lamp control maps 0 to unused, 1 to manual and 2 to auto. Any other value shows "-".
            if (devData2 == 0) UpdateTextBlock(txtSetupLamp, Res2Str("unused"));
            else if (devData2 == 1) UpdateTextBlock(txtSetupLamp, Res2Str("manual"));
            else if (devData2 == 2) UpdateTextBlock(txtSetupLamp, Res2Str("auto"));
            else UpdateTextBlock(txtSetupLamp, "-");

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToLowByte(data, 405);
            // Registers 405–415 are read with the low-byte reader into the unsigned variable. The
            // night fan limits are whole percentages.
            UpdateTextBlock(txtFanPropSetupRunNightMin, string.Format("{0}%", devData2));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToLowByte(data, 406);
            UpdateTextBlock(txtFanPropSetupRunNightMax, string.Format("{0}%", devData2));

            //----------------------------------------------

            devData = CalAddress.mGetConverterAddrToInt16(data, 407);
            // The defrost start temperature is a signed tenths value, so -30 shows "-3.0℃".
            UpdateTextBlock(txtDefrostSetupDefrostStart, string.Format("{0:F1}℃", devData * 0.1));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToLowByte(data, 408);
            // The CO2 proportional minimum and maximum are low-byte percentages.
            UpdateTextBlock(txtSetupCO2PropMin, string.Format("{0}%", devData2));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToLowByte(data, 409);
            UpdateTextBlock(txtSetupCO2PropMax, string.Format("{0}%", devData2));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToLowByte(data, 410);
            // The NH3, VOC and illumination record limits are low-byte values shown in the same
            // units as their live readings.
            UpdateTextBlock(txtSetupRecordNH3LowerLimit, string.Format("{0}ppm", devData2));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToLowByte(data, 411);
            UpdateTextBlock(txtSetupRecordNH3UpperLimit, string.Format("{0}ppm", devData2));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToLowByte(data, 412);
            UpdateTextBlock(txtSetupRecordVOCLowerLimit, string.Format("{0}%LEL", devData2));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToLowByte(data, 413);
            UpdateTextBlock(txtSetupRecordVOCUpperLimit, string.Format("{0}%LEL", devData2));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToLowByte(data, 414);
            UpdateTextBlock(txtSetupRecordIlluminationLowerLimit, string.Format("{0}lux", devData2));

            //----------------------------------------------

            devData2 = CalAddress.mGetConverterAddrToLowByte(data, 415);
            // Runs last so it receives every graph value collected above. Disabled sensors
            // contribute 0, and temperatures and humidities are already scaled by 0.1.
            UpdateTextBlock(txtSetupRecordIlluminationUpperLimit, string.Format("{0}lux", devData2));


            //Realtime graph
            UpdateRealtimeGraph(graphTemper, graphHumi, graphCO2, graphOATemper, graphOAHumi,
                    graphExhaustTemper, graphExhaustHumi, graphMixTemper, graphMixHumi,
                    graphDefTemper);
        }
    }
}
